/*
 * Switches the skybox and water appearance by time of day. The time of day comes from the sky
 * system's current hour. Start applies the current period instantly. Update re-checks every frame
 * and calls SetTimeOfDay only when the period changes. Each period swaps the water material and,
 * after stopping any running tween on the skybox material, drives its "_Blend" float either from 1
 * to 0 (Day, Night) or from 0 to 1 (Evening, Morning). The blend is tweened linearly over
 * _swapDuration seconds, or snapped to its end value when instant is true.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SkyboxSwap : MonoBehaviour {

    public Material SkyboxMaterial;
    /// <summary>
    /// Period most recently applied; Update compares against it to detect a change.
    /// </summary>
    public TimeOfDay _timeOfDay;
    public GameObject water;
    public Material WaterDayMaterial;
    public Material WaterNightMaterial;
    public List<Texture> DayTextures = new List<Texture>();

    /// <summary>
    /// Seconds a non-instant blend tween takes, 30 by default.
    /// </summary>
    public float _swapDuration = 30f;

    /// <summary>
    /// Hour boundaries in 24-hour units, e.g. Morning covers hours strictly between 5 and 7.
    /// </summary>
    float _morningStart = 5;
    float _dayStart = 7;
    float _eveningStart = 16;
    float _nightStart = 20;

    public enum TimeOfDay
    {
        Day = 0,
        Night = 1,
        Evening = 2,
        Morning = 3
    }
        public void Start()
        {
            TimeOfDay timeOfDay = UpdateTimeOfDay();

            SetTimeOfDay(timeOfDay, true);
            SetMaterialEveningTexture(DayTextures);
        }

        public void Update()
        {
            TimeOfDay timeOfDay = UpdateTimeOfDay();

            if (timeOfDay != _timeOfDay)
            {
                SetTimeOfDay(timeOfDay);
            }
        }

        /// <summary>
        /// Maps the current hour to a period using strict comparisons. Night spans both 20..24 and
        /// 0..5. Any hour not strictly inside a range returns the Day fallback.
        /// </summary>
        TimeOfDay UpdateTimeOfDay()
        {



            if (TOD_Sky.Instance.Cycle.Hour > _morningStart && TOD_Sky.Instance.Cycle.Hour < _dayStart)
            {
                return TimeOfDay.Morning;
            }
            else if (TOD_Sky.Instance.Cycle.Hour > _dayStart && TOD_Sky.Instance.Cycle.Hour < _eveningStart)
            {
                return TimeOfDay.Day;
            }
            else if (TOD_Sky.Instance.Cycle.Hour > _eveningStart && TOD_Sky.Instance.Cycle.Hour < _nightStart)
            {
                return TimeOfDay.Evening;
            }
            else if ((TOD_Sky.Instance.Cycle.Hour > _nightStart && TOD_Sky.Instance.Cycle.Hour < 24) || (TOD_Sky.Instance.Cycle.Hour > 0 && TOD_Sky.Instance.Cycle.Hour < _morningStart))
            {
                return TimeOfDay.Night;
            }
            return TimeOfDay.Day;
        }

        void SetTimeOfDay(TimeOfDay timeOfDay, bool instant = false)
        {
            // Stored first so Update does not re-trigger the same period on the next frame.
            _timeOfDay = timeOfDay;

            switch (timeOfDay)
            {
                case TimeOfDay.Day:
                    SetMaterialTexture(DayTextures);
                    water.GetComponent<MeshRenderer>().material = WaterDayMaterial;
                    // Stops any running tween on the material so it cannot keep writing "_Blend"
                    // after the new value is set.
                    SkyboxMaterial.DOKill();
                SkyboxMaterial.SetFloat("_Blend", 1f);
                    if (instant)
                    {
                    SkyboxMaterial.SetFloat("_Blend", 0f);
                }
                    else
                    {
                    // Tweens "_Blend" from the 1 just set down to 0 over _swapDuration; with the
                    // default 30, halfway is 0.5 at 15 s.
                    SkyboxMaterial.DOFloat(0f, "_Blend", _swapDuration).SetEase(Ease.Linear);
               }
                    break;

                case TimeOfDay.Night:
                    SetMaterialTexture(DayTextures);
                    water.GetComponent<MeshRenderer>().material = WaterNightMaterial;
                SkyboxMaterial.SetFloat("_Blend", 1f);
                SkyboxMaterial.DOKill();
                if (instant)
                {
                    SkyboxMaterial.SetFloat("_Blend", 0f);
                }
                else
                {
                    SkyboxMaterial.DOFloat(0f, "_Blend", _swapDuration).SetEase(Ease.Linear);
                }
                
                break;

                case TimeOfDay.Evening:
                SkyboxMaterial.DOKill();
                // Evening and Morning start from 0 and head toward 1, the opposite direction to
                // Day and Night.
                SkyboxMaterial.SetFloat("_Blend", 0f);
                SetMaterialTexture(DayTextures);
                    water.GetComponent<MeshRenderer>().material = WaterDayMaterial;
                    if (instant)
                    {
                        SkyboxMaterial.SetFloat("_Blend", 1f);
                    }
                    else
                    {
                        
                        SkyboxMaterial.DOFloat(1f, "_Blend", _swapDuration).SetEase(Ease.Linear);
                    }
                   
                    break;

                case TimeOfDay.Morning:

                SkyboxMaterial.DOKill();
                SkyboxMaterial.SetFloat("_Blend", 0f);
                SetMaterialTexture(DayTextures);
                    water.GetComponent<MeshRenderer>().material = WaterDayMaterial;
                    if (instant)
                    {
                        SkyboxMaterial.SetFloat("_Blend", 1f);
                    }
                    else
                    {
                        
                        SkyboxMaterial.DOFloat(1f, "_Blend", _swapDuration).SetEase(Ease.Linear);
                    }
                  
                    break;
            }
        }

        /// <summary>
        /// Assigns the first six textures, in order front, back, left, right, up, down, to the
        /// material's primary cube faces; the list needs at least six entries.
        /// </summary>
        void SetMaterialTexture(List<Texture> texturesToSwap)
        {
        SkyboxMaterial.SetTexture("_FrontTex", texturesToSwap[0]);
        SkyboxMaterial.SetTexture("_BackTex", texturesToSwap[1]);
        SkyboxMaterial.SetTexture("_LeftTex", texturesToSwap[2]);
        SkyboxMaterial.SetTexture("_RightTex", texturesToSwap[3]);
                SkyboxMaterial.SetTexture("_UpTex", texturesToSwap[4]);
        SkyboxMaterial.SetTexture("_DownTex", texturesToSwap[5]);
    }

    /// <summary>
    /// Same six-face assignment, but to the material's second texture set whose properties end in
    /// "1". Start fills it once from DayTextures.
    /// </summary>
    void SetMaterialEveningTexture(List<Texture> texturesToSwap)
    {
        SkyboxMaterial.SetTexture("_FrontTex1", texturesToSwap[0]);
        SkyboxMaterial.SetTexture("_BackTex1", texturesToSwap[1]);
        SkyboxMaterial.SetTexture("_LeftTex1", texturesToSwap[2]);
        SkyboxMaterial.SetTexture("_RightTex1", texturesToSwap[3]);
        SkyboxMaterial.SetTexture("_UpTex1", texturesToSwap[4]);
        SkyboxMaterial.SetTexture("_DownTex1", texturesToSwap[5]);
    }
}
