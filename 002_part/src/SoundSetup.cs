/*
 * Binds the music and SFX sliders to the AudioController category volumes and stores both levels
 * in the "common" record. Levels are loaded on Start and saved by each change callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSetup : MonoBehaviour {

    public Slider MusicSlider;
    public Slider SFXSlider;

    void Start()
    {
        InitSound();
    }

    public void OnMusicChanged()
    {
        // The record is re-read on each change and written back whole, with only the "music" field
        // replaced.
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        AudioController.SetCategoryVolume("Music", MusicSlider.value);

        date["music"] = MusicSlider.value;

        DateBase.db.Update("dates", new DateBase.Date[] { date });
    }

    public void OnSoundChanged()
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        AudioController.SetCategoryVolume("SFX", SFXSlider.value);

        date["sfx"] = SFXSlider.value;

        DateBase.db.Update("dates", new DateBase.Date[] { date });
    }

    void InitSound()
    {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");

        // Stored levels are cast to float, so the record must hold float values for these fields.
        MusicSlider.value = (float)date["music"];
        AudioController.SetCategoryVolume("Music", MusicSlider.value);

        SFXSlider.value = (float)date["sfx"];
        AudioController.SetCategoryVolume("SFX", SFXSlider.value);
    }


}
