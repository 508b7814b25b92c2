/*
 * Runs two separate fades. Update moves alpha in the direction of fadeDir at fadeSpeed per second,
 * and OnGUI draws fadeOutTexture at that alpha; Fade and BeginFade set the direction. Apart from
 * that, FadeIn1 and FadeOut1 make Update step the fader Image's alpha by alphaAdd each frame until
 * it passes 0 or 1, when ResetData stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Fading : MonoBehaviour
{
    public Texture2D fadeOutTexture;
    public Image fader;
    public Color faderColor;
    /// <summary>
    /// At 0.8, alpha goes from 0 to 1 in 1.25 seconds.
    /// </summary>
    public float fadeSpeed = 0.8f;
    int drawDepth = -1000;
    float alpha = 1.0f;
    // Starts clearing, so the scene opens out of black.
    int fadeDir = -1;
    float alphaAdd=0.01f;
    [HideInInspector]
    public GameObject LevelLoadFadeobj;

    #region Scene Changing varibales
    private bool isSceneChanging;
    private bool sceneChanged;
    bool co = false;
 
    #endregion

    void Start ()
    {
        FadeOut1();
    }


    public void Fade()
    {
        StartCoroutine(FaderIn(1.0f));
    }

    #region Scene Changing Fade Effect
    public void FadeIn1()
    {
        isSceneChanging = true;
        sceneChanged = true;

    }

    public void FadeOut1()
    {
        isSceneChanging = true;
        sceneChanged = false;
    }
    #endregion

    IEnumerator FaderIn(float delay)
    {
     
        yield return new WaitForSeconds(delay);
        BeginFade(1);
        // Together with FaderIn's own delay: wait 1 second, go opaque, then start clearing 3
        // seconds later.
        StartCoroutine(FaderOut(3.0f));
    }
    IEnumerator FaderOut(float delay)
    {
        yield return new WaitForSeconds(delay);
        BeginFade(-1);
    }

    void Update()
    {
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        // Clamped so alpha holds at 0 or 1 between fades.
        alpha = Mathf.Clamp01(alpha); 

        if (isSceneChanging)
        {
            float faderColorA;

            if (sceneChanged)
            {
               // A per-frame step not scaled by time: from 1, steps of 0.01 reach 0 after about
               // 100 frames.
               faderColorA = fader.color.a + alphaAdd;

            }
            else
            { 
                faderColorA = fader.color.a - alphaAdd;
            }            
            // The color is forced to black; only the computed alpha is kept.
            fader.color = new Color(0.0f,0.0f,0.0f,faderColorA);

            // The <= and >= tests catch steps that overshoot 0 or 1.
            if (faderColorA <= 0 || faderColorA >= 1.0f)
            {
                ResetData();
            }
        }
    }

    /// <summary>
    /// Draws fadeOutTexture over the whole screen at the current alpha, at drawDepth.
    /// </summary>
    void OnGUI()
    {
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    void ResetBool()
    {
        sceneChanged = false;
    }

    public float BeginFade (int direction)
    {
        fadeDir = direction;
        return (fadeSpeed);    
    }

    public void ResetData()
    {
        isSceneChanging = false;
        sceneChanged = false;
         co = false;
    }
}
