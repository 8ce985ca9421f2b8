using UnityEngine;

public class RallyCheck : MonoBehaviour {

    bool countCheck;

    [SerializeField]
    TrainingCheck check;
    
    public int maxCount;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Counts once per shot: the flag blocks repeat counts until PlayerShot goes false again.
		if(!countCheck && EnemyRacket.PlayerShot) {
            countCheck = true;
            check.RallyCount();
		}else if(countCheck && !EnemyRacket.PlayerShot) {
            countCheck = false;
        }
	}
}
