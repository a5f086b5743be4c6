using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves its slider's value to a target over a time. A target past 1 fills the bar once per whole
/// number it passes, calling onFull each time and starting again from empty (a whole number
/// reached at the end leaves it full), unless keepValue shows the value as it is.
/// </summary>
public class SmoothSlider : MonoBehaviour
{
    public void Do(float target, float second, Action onFull, bool keepValue = false)
    {
        StopAllCoroutines();
        StartCoroutine(_Move(GetComponent<UISlider>(), target, second, onFull, keepValue));
    }

    IEnumerator _Move(UISlider slider, float target, float second, Action onFull, bool keepValue)
    {
        float from = slider.value;
        int filled = 0;
        float time = 0;
        do
        {
            yield return null;
            time += Time.deltaTime;
            float value = Mathf.Lerp(from, target, time / second);
            for (; filled < Mathf.CeilToInt(value) - 1; filled++)
            {
                if (onFull != null)
                {
                    onFull();
                }
            }
            slider.value = keepValue ? value : value - filled;
        }
        while (time < second);
    }
}
