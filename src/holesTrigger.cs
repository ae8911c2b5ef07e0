/*
 * Passes each ball that enters this trigger to the ballScript on the object named gola, identified
 * by its name read as an integer.
 */
using UnityEngine;

[System.Serializable]
public class holesTrigger : MonoBehaviour
{
    private ballScript ballScriptScript;

    public void Start()
    {
        ballScriptScript = (ballScript)GameObject.Find("gola").GetComponent("ballScript");
    }

    public void OnTriggerEnter(Collider collision)
    {
        if (collision.collider.tag == "ballTag")
        {
            // The ball's name must be a plain integer, or int.Parse throws.
            ballScriptScript.holesTriggerOnEnter(int.Parse(collision.collider.name));
        }
    }
}
