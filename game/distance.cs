/*
 * Each frame, logs the attack range and the distance from the Enemy-tagged object to the player,
 * and logs a message when it is within range.
 */
using UnityEngine;

public class distance : MonoBehaviour {

    public Transform player;
    float attackDist = 5f;

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update() {


        print(attackDist);
        print(Vector3.Distance(GameObject.FindWithTag("Enemy").transform.position, player.position));

        // Strictly less than: at exactly 5 units no message is printed.
        if (Vector3.Distance(GameObject.FindWithTag("Enemy").transform.position, player.position) < attackDist)
        {

            print("yoohoo/");
        }
      
    }
}
