/*
 * Covers training mode: the select node's texts and scene load, rally counting from
 * EnemyRacket.PlayerShot, and spin targets. Spin targets are placed by number and level, break
 * when the ball hits them after a player shot, and are then replaced. The constructor resets the
 * static shot flag, level and interval because statics outlive each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TrainingTests : GameTest
    {
        public TrainingTests()
        {
            EnemyRacket.PlayerShot = false;
            TrainingGameController.trainingLevel = 1;
            TrainingGameController.intervalTime = 0.5f;
        }

        [Fact]
        public void TrainingNodeTextsComeFromLocalizationAndSelectLoadsTraining()
        {
            var frame = Go("Frame");
            // Node 2 maps to the Spin menu and takes its name from localization. With the frame at
            // x 50, its text group fades to 0.75.
            var node = Make<TrainingSelectNode>(new { trainingNumber = 2, traininNameText = Txt(), trainingGuideText = Txt(), canvasFrame = frame, textGroup = Go().AddComponent<CanvasGroup>() });
            frame.transform.position = new Vector3(50f, 0f, 0f);
            Host.Frames(2);
            Assert.Equal("スピン", ((UnityEngine.UI.Text)Field(node, "traininNameText")).text);
            Assert.Equal(0.75f, ((CanvasGroup)Field(node, "textGroup")).alpha, 3);
            Assert.Equal(TrainingGameController.TrainingMenu.Spin, node.menu);

            // SelectTraining stores the menu in the static TrainingSelectManager.menu, and
            // Training is loaded within three frames.
            node.SelectTraining();
            Assert.Equal(TrainingGameController.TrainingMenu.Spin, TrainingSelectManager.menu);
            Host.Frames(3);
            Assert.Equal("Training", ActiveScene);
        }

        [Fact]
        public void RallyCheckCountsOncePerPlayerShot()
        {
            var check = Make<TrainingCheck>();
            Make<RallyCheck>(new { check });
            Host.Frame();
            // A shot held true for three frames counts once; only a change back to true after a
            // false frame counts again, giving 2.
            EnemyRacket.PlayerShot = true;
            Host.Frames(3);
            EnemyRacket.PlayerShot = false;
            Host.Frame();
            EnemyRacket.PlayerShot = true;
            Host.Frame();
            Assert.Equal(2, check.rallyCount);
        }

        SpinCheckObje Target(out Collider panelCollider)
        {
            // The template root is left inactive so only its clones run. Its block has a disabled
            // collider, a Panel child and an inactive Piece with its own disabled collider.
            SpinCheckObje template = null;
            Collider collider = null;
            Host.Build(() =>
            {
                var root = Go("SpinTarget", false);
                var block = Go("Block", true, root);
                collider = block.AddComponent<Collider>();
                collider.enabled = false;
                Go("Panel", true, block);
                var piece = Go("Piece", false, block);
                piece.AddComponent<Collider>().enabled = false;
                var breakObje = block.AddComponent<SpinBreakObje>();
                Wire(breakObje, new { levelSize = new[] { 1f, 0.8f, 0.6f } });
                template = root.AddComponent<SpinCheckObje>();
                Wire(template, new { block, breakObje, breakObjDistance = new[] { 0.1f, 0.2f, 0.3f } });
            });
            panelCollider = collider;
            return template;
        }

        [Fact]
        public void SpinTargetIsPlacedByNumberAndLevel()
        {
            var target = Object.Instantiate(Target(out _));
            target.gameObject.SetActive(true);
            var check = Make<TrainingCheck>();
            // Number 2 puts the root at (0.5, 1, 1.2), moves the block to (0, -0.08, -0.2) and
            // hands the block the check.
            target.SpinObjeSet(2, check);
            Assert.Equal(new Vector3(0.5f, 1f, 1.2f), target.transform.position);
            var block = target.GetComponentInChildren<SpinBreakObje>();
            Assert.Equal(new Vector3(0f, -0.08f, -0.2f), block.transform.localPosition);
            Assert.Same(check, block.check);
            // Scale is applied on the next frame: 0.8, which is levelSize[1] for trainingLevel 1.
            Host.Frame();
            Assert.Equal(0.8f, block.transform.localScale.x);
        }

        [Fact]
        public void BallBreaksTheTargetWhilePlayerShotAndTheNextOneAppears()
        {
            var template = Target(out _);
            // The check holds the template so it can create the next target once the first breaks.
            var check = Make<TrainingCheck>(new { spinCheckObje = template });
            var first = Object.Instantiate(template);
            first.gameObject.SetActive(true);
            first.SpinObjeSet(0, check);
            var block = first.GetComponentInChildren<SpinBreakObje>();
            var ball = Go("Ball").AddComponent<Collider>();
            ball.tag = "Ball";
            Host.Frame();

            // A hit before any player shot leaves the target whole.
            Host.Trigger(block.GetComponent<Collider>(), ball);
            Assert.True(first.gameObject.activeSelf);
            EnemyRacket.PlayerShot = true;
            Host.Frame();
            // After a shot the panel hides, and the piece appears and falls under gravity with a
            // mass of 0.0001.
            Host.Trigger(block.GetComponent<Collider>(), ball);

            var panel = block.transform.Cast<Transform>().First(t => t.name == "Panel");
            var piece = block.transform.Cast<Transform>().First(t => t.name == "Piece");
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(piece.gameObject.activeSelf);
            Assert.True(piece.GetComponent<Rigidbody>().useGravity);
            Assert.Equal(0.0001f, piece.GetComponent<Rigidbody>().mass);

            // The broken target still exists after 25 frames and is destroyed within 10 more.
            // Exactly one active target then remains, placed at one of its positions.
            Host.Frames(25);
            Assert.False(first == null);
            Host.Frames(10);
            Assert.True(first == null);
            var next = Host.FindAll<SpinCheckObje>().Single(s => s.gameObject.activeSelf);
            Assert.Contains(next.transform.position, next.positions);
        }
    }
}
