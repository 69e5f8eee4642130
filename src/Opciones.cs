/*
 * Options panel that shows audio and visual-effect settings on three sliders and writes them back.
 * Show turns the panel on, finds the sliders and sets each one to 0 or 1 from the AudioManager and
 * GameManager singletons. While the panel is active, Update copies the slider state back into
 * those singletons every frame. ResetPartida opens a confirmation panel, and Respuesta receives
 * its answer.
 */
using UnityEngine;
using UnityEngine.UI;
public class Opciones : MonoBehaviour {

    public Image handleSound;
    public Image handleMusic;
    public Image handleVfx;

    /// <summary>
    /// Assigned only in Show, so Update relies on Show having run before the panel's first active
    /// frame.
    /// </summary>
    Slider sliderSound;
    Slider sliderMusic;
    Slider sliderVfx;

    public GameObject panelConfirmacion;
    // Use this for initialization
    public void Show () {
        this.gameObject.SetActive(true);

        // Initialize slider position
        sliderSound = this.gameObject.transform.FindChild("Panel").transform.FindChild("SliderSound").GetComponent<Slider>();
        sliderMusic = this.gameObject.transform.FindChild("Panel").transform.FindChild("SliderMusic").GetComponent<Slider>();
        sliderVfx = this.gameObject.transform.FindChild("Panel").transform.FindChild("SliderVfx").GetComponent<Slider>();

        if (Singleton<AudioManager>.Instance.MusicMuted)
        {
            sliderMusic.value = 0;
        }
        else
        {
            sliderMusic.value = 1;
        }

        // One slider covers both effect and ambient sound, and it shows as off when either of them
        // is muted.
        if (Singleton<AudioManager>.Instance.EffectSoundMuted || Singleton<AudioManager>.Instance.AmbientSoundMuted)
        {
            sliderSound.value = 0;
        }
        else
        {
            sliderSound.value = 1;
        }

        if (Singleton<GameManager>.Instance.Vfx)
        {
            sliderVfx.value = 1;
        }
        else
        {
            sliderVfx.value = 0;
        }
        

    }

    public void Close()
    {
        // Turning the object off also stops Update, so slider values no longer reach the
        // singletons.
        this.gameObject.SetActive(false);
    }

    void Start () {
       
	}

    void Update()
    {
        // Any nonzero value counts as on. Opening with only effects muted shows 0 here, and Update
        // then mutes ambient sound too.
        if(sliderSound.value == 0)
        {
            Singleton<AudioManager>.Instance.AmbientSoundMuted = true;
            Singleton<AudioManager>.Instance.EffectSoundMuted = true;
        }else
        {
            Singleton<AudioManager>.Instance.AmbientSoundMuted = false;
            Singleton<AudioManager>.Instance.EffectSoundMuted = false;
        }
        
        if(sliderMusic.value == 0)
        {
            Singleton<AudioManager>.Instance.MusicMuted = true;
            if (Singleton<AudioManager>.Instance.MusicAudioSource.isPlaying || Singleton<AudioManager>.Instance.MusicAudioSourceMix.isPlaying)
            {
                Singleton<AudioManager>.Instance.PauseMusic();
            }
          
        }else
        {
            Singleton<AudioManager>.Instance.MusicMuted = false;
            // Because this runs every frame, PlayMusic is called again whenever both music sources
            // have stopped while music is unmuted.
            if (!Singleton<AudioManager>.Instance.MusicAudioSource.isPlaying && !Singleton<AudioManager>.Instance.MusicAudioSourceMix.isPlaying)
            {
                Singleton<AudioManager>.Instance.PlayMusic();
            }
        }

        if(sliderVfx.value == 0)
        {
            Singleton<GameManager>.Instance.Vfx = false;
        }else
        {
            Singleton<GameManager>.Instance.Vfx = true;
        }

    }


    public void ResetPartida()
    {
        panelConfirmacion.SetActive(true);

    }

    public void Respuesta(string respuesta)
    {
        // Any string other than "Si" or "No" is ignored.
        if(respuesta == "Si")
        {
           // Saved data is deleted before the application is reset.
           Singleton<GameManager>.Instance.DeleteData();

           Singleton<GameManager>.Instance.ResetAplication();
            
        }
        
        if(respuesta == "No")
        {
            panelConfirmacion.SetActive(false);
        }
    }

 

}
