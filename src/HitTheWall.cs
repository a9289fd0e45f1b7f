using UnityEngine;
using DG.Tweening;

/// <summary>
/// Any colliding object whose name is exactly one character counts as a letter. Only the first
/// assigned mode manager gets WrongAnswer.
/// </summary>
public class HitTheWall : MonoBehaviour
{
    public ArcadeModeManager arcadeModeManager;
    public HighScoreModeManager highscoreModeManager;
    public SurvivalModeManager survivalModeManager;

    // OnCollisionEnter is called when a collider touches the wall; if the touching object is a single letter it calls WrongAnswer on the active gamemode
    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.name.Length == 1 && arcadeModeManager != null)
        {
            // The coroutine runs on this component, so it stops if the wall is disabled or
            // destroyed.
            StartCoroutine(arcadeModeManager.WrongAnswer(0f));
        } else if(col.gameObject.name.Length == 1 && highscoreModeManager != null)
        {
            StartCoroutine(highscoreModeManager.WrongAnswer(0f));
        } else if(col.gameObject.name.Length == 1 && survivalModeManager != null)
        {
            StartCoroutine(survivalModeManager.WrongAnswer(0f));
        }
    }
}
