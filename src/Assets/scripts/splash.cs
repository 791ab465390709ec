/*
 * Fades a grey splash in after 0.5 s, holds it, fades it out after 4 s, and after 5 s loads the
 * menu scene with menuLocation set to main.
 */
using UnityEngine;

public class splash : MonoBehaviour {

    private float fadeTimer;
    private float opacity;

    void Update() {
        fadeTimer += Time.deltaTime;

        renderer.material.color = new Color(0.5f, 0.5f, 0.5f, opacity);

        if (fadeTimer > 0.5f && fadeTimer < 2) { opacity = Mathf.MoveTowards(opacity, 1, Time.deltaTime * 4); }
        else if (fadeTimer > 4) { opacity = Mathf.MoveTowards(opacity, 0, Time.deltaTime * 4); }

        if (fadeTimer > 5) {
            PlayerPrefs.SetString("menuLocation", "main");
            Application.LoadLevel("newMenu");
        }
    }
}
