/*
 * Checks the loading screen and the select menu through scene loads, host clicks, hovers and
 * slider or dropdown settings. The Mixer helper reads the values that AudioManager keeps in a
 * private mixer field. Tests load a scene and usually step one more frame before acting. Some call
 * script methods directly, such as Scene2 or PlaySound, then step a frame so that a requested load
 * takes effect.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LoadingGivesWayToTheMenuAfterItsRealTimeWaitAndKeepsOneMusicObject()
    {
        Load("loading");
        var music = Find("music");
        var drum = Find("trongdong").transform;
        // With time stopped the scene still changes. 432 frames (7.2 seconds) leave it on loading
        // with the drum already turned, and the next frame opens select, so the wait and the spin
        // run on unscaled time.
        Time.timeScale = 0;
        Engine.Step(Seconds(7.2f));
        Assert.Equal("loading", Scene);
        Assert.NotEqual(Quaternion.identity.w, drum.rotation.w);
        Engine.Step(1);
        Assert.Equal("select", Scene);
        Assert.Same(music, Find("music"));

        // Loading the loading scene again still leaves one BGLoadingMusicManager after a frame.
        Load("loading");
        Engine.Step(1);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<BGLoadingMusicManager>());
    }

    [Fact]
    public void StartAndBackButtonsLoadTheirScenes()
    {
        Load("select");
        Host.Run("click start");
        Assert.Equal("man1", Scene);
        Load("man2");
        Host.Run("click back");
        Assert.Equal("man1", Scene);
        Load("man3");
        // A load from a direct call shows only after a frame, the same wait Load relies on.
        Find<loadScene1>("loadScene").Scene2();
        Engine.Step(1);
        Assert.Equal("man2", Scene);
        Find<loadScene1>("loadScene").Scene1();
        Engine.Step(1);
        Assert.Equal("man1", Scene);
    }

    [Fact]
    public void VolumeSlidersDriveTheMixerAndSavedValuesComeBack()
    {
        Load("select");
        Engine.Step(1);
        // Both mixer values are 0 once select has run a frame, and setting a slider writes its
        // value straight to the mixer.
        Assert.Equal(0f, Mixer("bgmSound"));
        Assert.Equal(0f, Mixer("sfxSound"));
        Host.Run("set bgmSlider -20");
        Host.Run("set sfxSlider -30");
        Assert.Equal(-20f, Mixer("bgmSound"));
        Assert.Equal(-30f, Mixer("sfxSound"));
        // After -20 and -30 are saved, muting sets both the mixer and the slider to -80, and
        // cancelSave brings back the saved values.
        Host.Run("click saveVolume");
        Host.Run("click muteBgm");
        Host.Run("click muteSfx");
        Assert.Equal(-80f, Mixer("bgmSound"));
        Assert.Equal(-80f, Find<Slider>("sfxSlider").value);
        Host.Run("click cancelSave");
        Assert.Equal(-20f, Find<Slider>("bgmSlider").value);
        Assert.Equal(-30f, Mixer("sfxSound"));

        // An unsaved -50 is lost on reload, and the sliders and mixer come back with the saved -20
        // and -30.
        Host.Run("set bgmSlider -50");
        Load("select");
        Engine.Step(1);
        Assert.Equal(-20f, Find<Slider>("bgmSlider").value);
        Assert.Equal(-20f, Mixer("bgmSound"));
        Assert.Equal(-30f, Mixer("sfxSound"));
    }

    [Fact]
    public void MenuSoundsPlayOnHoverAndByName()
    {
        Load("select");
        Engine.Step(1);
        var hover = Find<AudioSource>("mouseHover");
        // Two hovers in a row play the hover sound once; a second later, a click plays it again.
        Host.Run("hover mouseHover");
        Host.Run("hover mouseHover");
        Assert.Single(hover.played);
        Engine.Step(Seconds(1));
        Host.Run("click mouseHover");
        Assert.Equal(2, hover.played.Count);

        // Hovering start plays hoverSound, PlaySound picks a clip by its field name, and an
        // unknown name throws NullReferenceException.
        var sounds = Find<MouseSFXController>("sfx");
        Host.Run("hover start");
        Assert.Same(sounds.hoverSound, sounds.audioSource.played[^1]);
        sounds.PlaySound("hitSound");
        Assert.Same(sounds.hitSound, sounds.audioSource.played[^1]);
        Assert.Throws<NullReferenceException>(() => sounds.PlaySound("noSuchSound"));
    }

    [Fact]
    public void ChoosingACharacterShowsItsPicture()
    {
        Load("select");
        Engine.Step(1);
        var shown = Find<SpriteRenderer>("character");
        // chon2 shows KD at (2, 0, 0) scaled 0.9, and chon0 shows nhanvat1 at (-0.5, 0, 0) scaled
        // 0.35. The named buttons set the same, and a name in the wrong case throws, so names must
        // match exactly.
        Host.Run("click chon2");
        Assert.Equal("KD", shown.sprite.name);
        Assert.Equal(new Vector3(2, 0, 0), shown.transform.position);
        Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), shown.transform.localScale);
        Host.Run("click chon0");
        Assert.Equal("nhanvat1", shown.sprite.name);
        Assert.Equal(new Vector3(-0.5f, 0, 0), shown.transform.position);
        Assert.Equal(new Vector3(0.35f, 0.35f, 0.35f), shown.transform.localScale);
        Host.Run("click chonKD");
        Assert.Equal(0.9f, shown.transform.localScale.x);
        Host.Run("click chonnhanvat2");
        Assert.Equal("nhanvat2", shown.sprite.name);
        Assert.Equal(0.35f, shown.transform.localScale.x);
        Assert.Throws<NullReferenceException>(() => Find<CharacterManager>("characterManager").SelectCharacterByName("kd"));

        // The portrait starts on imageSprites0, and each named character button swaps in its own
        // sprite.
        var portrait = Find<Image>("chuyennhanvat");
        Assert.Equal("imageSprites0", portrait.sprite.name);
        Host.Run("click bopnatquacam");
        Assert.Equal("imageSprites2", portrait.sprite.name);
        Host.Run("click duoclua");
        Assert.Equal("imageSprites1", portrait.sprite.name);
        Host.Run("click kimdong");
        Assert.Equal("imageSprites0", portrait.sprite.name);
    }

    [Fact]
    public void DropdownButtonShowsBothValuesOrAskForASelection()
    {
        Load("select");
        var text = Find<TextMeshProUGUI>("dropdownText");
        // A click with no selection shows the error text. Once the dropdown is set to 2 and the
        // placeholder to 0, the click shows both values.
        Host.Run("click dropdownSample");
        Assert.Equal("Error: Please make a selection", text.text);
        Host.Run("set dropdown 2");
        Host.Run("set dropdownPlaceholder 0");
        Host.Run("click dropdownSample");
        Assert.Equal("Selected values:\n2 - 0", text.text);
    }

    /// <summary>
    /// Reads a mixer parameter through the AudioManager's private audioMixer field. It fails the
    /// test if the parameter was never set, since the mixer's GetFloat then returns false.
    /// </summary>
    static float Mixer(string parameter)
    {
        var audio = Find<AudioManager>("audioManager");
        var mixer = (AudioMixer)typeof(AudioManager).GetField("audioMixer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(audio);
        Assert.True(mixer.GetFloat(parameter, out float value));
        return value;
    }
}
