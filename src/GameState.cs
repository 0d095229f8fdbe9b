/*
 * The game's phase as an enum: MainMenu, InGame and GameOver take values 0, 1 and 2.
 */
using UnityEngine;
using Prime31;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GameAnalyticsSDK;

#region GameState
/// <summary>
/// Game state.
/// </summary>
public enum GameState
{
    MainMenu,
    InGame,
    GameOver
}
#endregion
