/*
 * Makes a level-sized breakable target that can be hit only while the player's shot is live; a
 * ball hit shatters it, removes it after a delay and starts the next target set.
 */
using UnityEngine;

public class SpinBreakObje : MonoBehaviour {

    public TrainingCheck check;
    bool collision;

    [SerializeField]
    float[] levelSize;

    // Use this for initialization
    void Start () {
        // trainingLevel must be a valid index into levelSize.
        transform.localScale = new Vector3(levelSize[TrainingGameController.trainingLevel], levelSize[TrainingGameController.trainingLevel], levelSize[TrainingGameController.trainingLevel]);
	}
	
	// Update is called once per frame
	void Update () {
        // Switches the collider only when PlayerShot changes, so the trigger is live only during
        // that shot.
        if (!collision && EnemyRacket.PlayerShot) {
            collision = true;
            GetComponent<Collider>().enabled = true;
        } else if(collision && !EnemyRacket.PlayerShot) {
            collision = false;
            GetComponent<Collider>().enabled = false;
        }
	}

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Ball") {

            Breake();
            // Removes the whole parent after intervalTime seconds, letting the pieces fall first.
            Destroy(transform.parent.gameObject, TrainingGameController.intervalTime);
            StartCoroutine(check.NextSpinCheckSet());
        }
    }

    void Breake() {
        SoundManager.PlaySe(SoundName.Se.SE_Break.ToString());
        // Returns this object's own Transform, so the loop walks its direct children.
        Transform t = GetComponentInChildren<Transform>();

        foreach (Transform target in t) {
            if (target.name == "Panel") {
                target.gameObject.SetActive(false);
            } else {
                target.gameObject.SetActive(true);
                target.GetComponent<Collider>().enabled = true;
                if (target.GetComponent<Rigidbody>() == null) {
                    // A Rigidbody is added only once, with near-zero mass.
                    target.gameObject.AddComponent<Rigidbody>();
                    target.gameObject.GetComponent<Rigidbody>().mass = 0.0001f;
                }
                target.gameObject.GetComponent<Rigidbody>().useGravity = true;
            }
        }
    }
}
