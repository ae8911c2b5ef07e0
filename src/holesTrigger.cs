using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class holesTrigger : MonoBehaviour
{
    private ballScript ballScriptScript;

    public void Start()
    {
        ballScriptScript = (ballScript)(object)GameObject.Find("gola").GetComponent("ballScript");
    }

    public void OnTriggerEnter(Collider collision)
    {
        if (collision.collider.tag == "ballTag")
        {
            ballScriptScript.holesTriggerOnEnter(UnityBuiltins.parseInt(collision.collider.name));
        }
    }
}
