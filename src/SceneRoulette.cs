/*
 * Exposes the roulette panel through a static instance set in Awake.
 */
using Survival.Interface.Game.Roulette;
using UnityEngine;

public class SceneRoulette : MonoBehaviour
{
    public static SceneRoulette instance;
    public PanelRoulette panelRoulette;

    private void Awake()
    {
        instance = this;
    }
}
