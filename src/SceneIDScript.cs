/*
 * Copies this scene's inspector settings into static fields when Start runs, so other code can
 * read the current scene's camera and player start positions, messages, music number and boss
 * banner text without a reference to this component. If more than one instance exists, the static
 * values come from whichever instance ran Start last.
 */
using System;
using UnityEngine;

[Serializable]
public class SceneIDScript : MonoBehaviour
{
    public string StartMessageLine1;
    [NonSerialized]
    public static string _startMessageLine1;
    public string StartMessageLine2;
    [NonSerialized]
    public static string _startMessageLine2;
    public string ThisSceneFileName;
    [NonSerialized]
    public static string _thisSceneFileName;
    public float CamStartingPosX;
    [NonSerialized]
    public static float _camStartingPosX;
    public float CamStartingPosY;
    [NonSerialized]
    public static float _camStartingPosY;
    public float PlayerStartingPosX;
    [NonSerialized]
    public static float _playerStartingPosX;
    public float PlayerStartingPosY;
    [NonSerialized]
    public static float _playerStartingPosY;
    public int BGMNbrToPlay;
    [NonSerialized]
    public static int _BGMNbrToPlay;
    public string BossBannerTxtLine1;
    [NonSerialized]
    public static string _bossBannerTxtLine1;
    public string BossBannerTxtLine2;
    [NonSerialized]
    public static string _bossBannerTxtLine2;
    public virtual void Start()
    {
        _thisSceneFileName = ThisSceneFileName;
        _camStartingPosX = CamStartingPosX;
        _camStartingPosY = CamStartingPosY;
        _playerStartingPosX = PlayerStartingPosX;
        _playerStartingPosY = PlayerStartingPosY;
        _startMessageLine1 = StartMessageLine1;
        _startMessageLine2 = StartMessageLine2;
        _BGMNbrToPlay = BGMNbrToPlay;
        _bossBannerTxtLine1 = BossBannerTxtLine1;
        _bossBannerTxtLine2 = BossBannerTxtLine2;
        // This runs after the static copy above, so it changes only the instance field and not
        // _BGMNbrToPlay.
        if (BGMNbrToPlay <= 0)
            BGMNbrToPlay = 1;
    }

    /// <summary>
    /// Returns null until some instance's Start has run, and afterwards returns the value left by
    /// the last Start.
    /// </summary>
    public static string GetSceneFileName()
    {
        return _thisSceneFileName;
    }
}
