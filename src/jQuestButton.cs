/*
 * Shows a quest marker as a question mark, an exclamation mark or nothing, with at most one mark
 * visible. The alert sound plays only when the requested mark was not already shown, so repeated
 * calls stay silent.
 */
using UnityEngine;

public class jQuestButton : MonoBehaviour {

    // ? 표시
    public GameObject object_QuestionMark;
    // ! 표시
    public GameObject object_ExclamationMark;

    public void showQuestionMark()
    {
        if (!object_QuestionMark.activeSelf)
        {
            jAudioManager.inst.playSfx("alert");
        }

        object_QuestionMark.SetActive(true);
        object_ExclamationMark.SetActive(false);
    }

    public void showExclamationMark()
    {
        if (!object_ExclamationMark.activeSelf)
        {
            jAudioManager.inst.playSfx("alert");
        }

        object_QuestionMark.SetActive(false);
        object_ExclamationMark.SetActive(true);
    }

    /// <summary>
    /// Hides both marks without playing any sound.
    /// </summary>
    public void hideAllMarks()
    {
        object_QuestionMark.SetActive(false);
        object_ExclamationMark.SetActive(false);
    }
}
