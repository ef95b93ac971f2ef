/*
 * Checks what pausing does and the managers around it: Escape and the menu's buttons, the menu's
 * turn, what stays frozen, the notebook's text box, the parry's slow motion, spawned particle
 * effects and the audio manager's sounds. Each test runs commands, then reads Time.timeScale,
 * positions or the printed text.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void EscapePausesAndTheResumeButtonResumes()
    {
        // Although timeScale is already 0, the menu still gets to (0, 0) during the half-second
        // wait.
        Run("key Escape", "wait 0.5");
        Assert.True(GameManager.Instance.GamePaused());
        Assert.Equal(0, Time.timeScale);
        AssertAt(0, 0, "Pause menu");

        Run("click 0 0.5", "wait 0.5");
        Assert.False(GameManager.Instance.GamePaused());
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find<Transform>("Pause menu").position.y < -11);
    }

    [Fact]
    public void MenuTurnsTheShortWayToANegativeAngle()
    {
        // Angles read back between 0 and 360, so a short turn from 0 toward -10 reads between 350
        // and 360, while a long turn would show lower values such as 180.
        Find<Menu>("Pause menu").closedTransform.rot = -10;
        Run("wait 0.1");
        float z = Find<Transform>("Pause menu").localEulerAngles.z;
        Assert.InRange(z, 350, 360);
    }

    [Fact]
    public void ExitToMenuResumesAndLoadsSceneZero()
    {
        Run("key Escape", "wait 0.5");
        // The exit button at (0, -0.5) sits below resume at (0, 0.5), and exiting also puts
        // timeScale back to 1.
        Assert.Contains("load scene 0", Run("click 0 -0.5"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PausedGameFreezesFallsAndIgnoresTheDesk()
    {
        ItemManager.Instance.GiveItem(ItemID.Map);
        Run("wait 0.1", "key Escape");
        // Pausing 0.1 seconds into the drop takes the map's position mid-fall. A second later,
        // neither the map nor the letter at (-6, -3) has moved.
        Vector2 falling = Find<Transform>("Map(Clone)").position;

        Run("drag -6 -3 -4 -2", "wait 1");
        AssertAt(falling.x, falling.y, "Map(Clone)");
        AssertAt(-6, -3, "Letter");
    }

    [Fact]
    public void TextBoxShowsWhatIsTypedUnlessPaused()
    {
        Run("type Carl did it");
        Assert.Equal("Carl did it", Find<TMPro.TextMeshProUGUI>("Notebook text").text);

        Run("key Escape", "type !");
        Assert.Equal("Carl did it", Find<TMPro.TextMeshProUGUI>("Notebook text").text);
    }

    [Fact]
    public void ParryPlaysAtOnceAndSlowsTimeForRealSeconds()
    {
        EffectsManager.Instance.PlayParry(0.5f);
        // Run with no commands only collects the output, so the parry sound is printed at once.
        Assert.Contains("sound: Parry", Run());
        Assert.Equal(0.0001f, Time.timeScale);

        // At a timeScale of 0.0001, half a scaled second would take 5000 real seconds. The scale
        // returns to 1 between 0.4 and 0.6 real seconds, which shows the 0.5 is counted in real
        // time.
        Run("wait 0.4");
        Assert.Equal(0.0001f, Time.timeScale);
        Run("wait 0.2");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EffectsSpawnByNameWithRotationAndScale()
    {
        ParticleSystem dust = EffectsManager.Instance.CreateEffect("Dust", new Vector3(1, 2), 30, 2);
        AssertAt(1, 2, dust.name);
        // Unparented, the dust reads 120 degrees about z for the 30 passed in, while the copy
        // under the letter reads 30.
        Assert.Equal(120, dust.transform.rotation.eulerAngles.z);
        Assert.Equal(2, dust.transform.localScale.x);

        Transform parent = Find<Transform>("Letter");
        ParticleSystem attached = EffectsManager.Instance.CreateEffect("Dust", new Vector3(-5, -3), parent, 30, 2);
        Assert.Equal(parent, attached.transform.parent);
        Assert.Equal(30, attached.transform.rotation.eulerAngles.z);

        Assert.Null(EffectsManager.Instance.CreateEffect("Smoke", Vector3.zero));
        Assert.Contains("No particle effect called Smoke", Run());
    }

    [Fact]
    public void AudioManagerQueuesSoundsAndEndsTemporarySources()
    {
        AudioManager.Instance.PlaySound("Parry");
        AudioManager.Instance.PlaySoundAtPoint("Gunshot", new Vector3(2, 2));
        AudioSource loop = AudioManager.Instance.PlayLoopingSound("Grab Paper");
        AudioManager.Instance.PlaySoundImmediate("Nothing");
        AudioManager.Instance.PlaySoundImmediate("");
        // Looping and immediate sounds print at once. An unknown name prints its message, and an
        // empty name prints nothing.
        Assert.Equal("sound: Grab Paper\nNo sound effect called Nothing\n", Run());

        // PlaySound and PlaySoundAtPoint print only after a wait, in call order.
        Assert.Equal("sound: Parry\nsound: Gunshot\n", Run("wait 0.1"));
        Run("wait 1");
        // One source with AudioDestroyAfterDuration is left, and destroying the loop removes it,
        // so that source is the loop's.
        Assert.Single(Object.FindObjectsOfType<AudioDestroyAfterDuration>());
        Assert.True(loop.isPlaying);

        AudioManager.Instance.DestroyAudioSource(loop);
        Run("wait 0.1");
        Assert.Empty(Object.FindObjectsOfType<AudioDestroyAfterDuration>());
    }

    [Fact]
    public void PitchShiftReachesTheNewPitchWhilePaused()
    {
        Run("key Escape");
        AudioManager.Instance.ShiftPitchOverTime(0.5f, 0.5f);
        // Though the game stays paused at timeScale 0, the pitch still reaches 0.5 within a
        // second.
        Run("wait 1");
        Assert.Equal(0.5f, Find<AudioSource>("Managers").pitch);
    }
}
