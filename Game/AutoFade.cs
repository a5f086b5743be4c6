using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen out to a colour, loads a level and fades back in (the AutoFade script of the
/// Unify wiki). Its object is shown while it fades; color's alpha is how far the screen is covered.
/// </summary>
public class AutoFade : MonoBehaviour
{
    private static AutoFade _instance;
    public Color color;

    public static bool Fading
    {
        get { return _instance != null && _instance.gameObject.activeSelf; }
    }

    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
    {
        if (Fading)
        {
            return;
        }
        if (_instance == null)
        {
            _instance = new GameObject("AutoFade").AddComponent<AutoFade>();
        }
        _instance.gameObject.SetActive(true);
        _instance.StartCoroutine(_instance._Fade(level, fadeOutTime, fadeInTime, color));
    }

    private IEnumerator _Fade(string level, float fadeOutTime, float fadeInTime, Color fadeColor)
    {
        color = fadeColor;
        color.a = 0;
        while (color.a < 1)
        {
            yield return null;
            color.a = Mathf.Clamp01(color.a + Time.deltaTime / fadeOutTime);
        }
        Application.LoadLevel(level);
        while (color.a > 0)
        {
            yield return null;
            color.a = Mathf.Clamp01(color.a - Time.deltaTime / fadeInTime);
        }
        gameObject.SetActive(false);
    }
}
