using UnityEngine;
using System.Collections;

using System.Globalization;

using System;

using UnityEngine.UI;


    [AddComponentMenu("Utility/FPSDisplay2")]
public class fpscsharp : MonoBehaviour {
        Rect startRect = new Rect(10f, 10f, 75f, 50f); // The rect the window is initially displayed at.

        private float accum = 0; // FPS accumulated over the interval
        private int frames = 0; // Frames drawn over the interval
        private Color color = Color.white; // The color of the GUI, depending of the FPS ( Y <= 10, R < 30, G >= 30 )
        private bool updateColor = true; // Do you want the color to change if the FPS gets low

        private bool allowDrag = true; // Do you want to allow the dragging of the FPS window
        private float frequency = 0.5F; // The update frequency of the fps
        private int nbDecimal = 1; // How many decimal do you want to display


        private GUIStyle style;

    public Text fpstext;

        public static float fpsvalue;



        public static string sFPS = string.Empty;

        void Start()
        {
        accum = 0;
        // frames starts at 1, not 0. The coroutine's first pass runs inside StartCoroutine, so
        // sFPS is "0.0" before the first Update parses it.
        frames = 1;
        StartCoroutine(fpscalculation());


    }

        void Update()
        {
        // Each frame adds its own FPS, scaled by timeScale. For example, 30 frames of 1/60 s at
        // timeScale 1 add up to 1800, and 1800 / 30 = 60.
        accum += Time.timeScale / Time.deltaTime;
        frames++;
        fpstext.text = sFPS;
        // Reads the value back from the displayed text, so fpsvalue has only nbDecimal digits of
        // precision.
        fpsvalue = float.Parse(fpstext.text, CultureInfo.InvariantCulture.NumberFormat);
    }

        IEnumerator fpscalculation()
        {
            // Infinite loop executed every "frenquency" secondes.
            while (Application.isPlaying)
            {
                // Update the FPS
                float fps = accum / (frames > 0 ? frames : 1);

                // Update the String
                sFPS = fps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10), CultureInfo.InvariantCulture);

                // Update the color
                color = (fps >= 30) ? Color.green : ((fps > 10) ? Color.red : Color.yellow);

                // Resetting both values starts a fresh averaging window, so each reading covers
                // only the last interval.
                accum = 0.0F;
                frames = 0;

                yield return new WaitForSeconds(frequency);
            }
        }
    }
