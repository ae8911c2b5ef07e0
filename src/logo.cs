/*
 * Splash screen that fades a centred logo in, fades it out after four seconds or on Space, then
 * loads the startup scene 0.6 seconds later.
 */
using UnityEngine;

[System.Serializable]
public class logo : MonoBehaviour
{
    public Texture2D logoImage;
    private float logoAlphaVal;
    private bool fadeOutNow;
    private int logoSize;

    public void Start()
    {
        // The logo is square, with its side set to the screen height capped at 540 pixels.
        if (Screen.height < 540)
        {
            logoSize = Screen.height;
        }
        else
        {
            logoSize = 540;
        }
        // Invoke runs on scaled time, so a zero timeScale would stall the scheduled fade.
        Time.timeScale = 1;
        Invoke("fadeOut", 4);
    }

    public void OnGUI()
    {
        if (fadeOutNow)
        {
            GUI.Label(new Rect(30, Screen.height - 45, 100, 50), "Loading...");
        }
        Color guiColor = GUI.color;
        guiColor.a = logoAlphaVal;
        GUI.color = guiColor;
        // Shifting right by one halves the spare space, e.g. width 1920 and size 540 give x = 690.
        GUI.DrawTexture(new Rect((Screen.width - logoSize) >> 1, (Screen.height - logoSize) >> 1, logoSize, logoSize), logoImage);
        guiColor = GUI.color;
        guiColor.a = 1;
        GUI.color = guiColor;
    }

    public void Update()
    {
        if (Time.timeSinceLevelLoad > 0.2f)
        {
            if (!fadeOutNow)
            {
                // Alpha rises 1.5 per second, reaching 1 after about 0.67 seconds.
                if (logoAlphaVal < 1) logoAlphaVal += 1.5f * Time.deltaTime;
            }
            else
            {
                logoAlphaVal -= 1.5f * Time.deltaTime;
            }
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Cancelling first stops fadeOut running twice and scheduling a second load.
            CancelInvoke("fadeOut");
            fadeOut();
        }
    }

    public void fadeOut()
    {
        fadeOutNow = true;
        Invoke("loadStartUp", 0.6f);
    }

    public void loadStartUp()
    {
        Application.LoadLevel("startup");
    }
}
