/*
 * Starts a cutscene by putting the player in cutscene mode, moving the main camera to a set point
 * and firing an Animator trigger; the other methods play a sound or load a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Animator))]
public class Cutscene : MonoBehaviour
{
    public Transform cameraPos;
    Animator animator;

    void Awake()
    {
        this.animator = GetComponent<Animator>();
    }

    public void Play()
    {
        Player.Instance.EnterCutscene();
        Camera.main.transform.position = this.cameraPos.position;
        // Clears any trigger still pending before setting it again.
        animator.ResetTrigger("PlayCutscene");
        animator.SetTrigger("PlayCutscene");
    }

    public void PlaySound(string soundName)
    {
        AudioManager.Instance.PlaySound(soundName, 1f);
    }

    public void LoadScene(int index)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
    }
}
