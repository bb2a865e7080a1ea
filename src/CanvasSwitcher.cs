/*
 * Switches between the main scene controller and a separate canvas: switching on hides the
 * SceneController object, shows the canvas and calls the panel callback a few frames later;
 * switching off restores the scene controller.
 */
using System;
using Survival.Incendent;
using Survival.Interface.Sound;
using Survival.Interface.Touchpad;
using UniRx;
using UnityEngine;
using Action = System.Action;

public class CanvasSwitcher
{

    private static Camera _mainCamera;

    private static void SwitchOn(Canvas canvas)
    {
        SceneController.instance.gameObject.SetActive(false);
        canvas.gameObject.SetActive(true);
    }

    public static void SwitchOnCanvas(Canvas canvas, Action showPanel)
    {
        SwitchOn(canvas);
        // SampleFrame(3) with First emits once at the first three-frame sample, so showPanel runs
        // on a later frame after the canvas is active, not inside this call.
        Observable.EveryUpdate()
            .SampleFrame(3)
            .First()
            .Subscribe(x =>
            {
                showPanel();
            });
        
    }
    
    /// <summary>
    /// Same as above, but passes parameterIncendent to the callback.
    /// </summary>
    public static void SwitchOnCanvas(Canvas canvas, Action<Incendent> showPanel, Incendent parameterIncendent)
    {
        SwitchOn(canvas);
        Observable.EveryUpdate()
            .SampleFrame(3)
            .First()
            .Subscribe(x =>
            {
                showPanel(parameterIncendent);
            });
        
    }


    /// <summary>
    /// Reverses SwitchOn in the opposite order: canvas off first, controller back on.
    /// </summary>
    public static void SwitchOffCanvas(Canvas canvas)
    {
        canvas.gameObject.SetActive(false);
        SceneController.instance.gameObject.SetActive(true);
    }

    public static void ControllerOff()
    {
    }

    public static void ControllerOn()
    {
    }

}
