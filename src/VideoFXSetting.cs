/*
 * Keeps a VideoFX preference in PlayerPrefsX and applies it by switching the quality level and the
 * main camera's SleekRender post-process.
 */
using UnityEngine;

public class VideoFXSetting : MonoBehaviour {
	//As these settings are per platform it is better to store the user choice using PlayerPrefs during Start
	//  http://docs.unity3d.com/ScriptReference/QualitySettings.html
    
    [SerializeField] private int maxQuality = 2;
    [SerializeField] private int currentQuality = 1;
    private bool paalla = true;
    
    void Start () 
    {
    	maxQuality = QualitySettings.names.Length-1;
        currentQuality = QualitySettings.GetQualityLevel();
        
        
        // At the highest quality level the preference is forced on before it is read.
        if(currentQuality == maxQuality)
        {
        	PlayerPrefsX.SetBool("VideoFX",true);
        }
        paalla = PlayerPrefsX.GetBool("VideoFX");
    }
    
    public void SetEffects(bool setting)
    {
    	PlayerPrefsX.SetBool("VideoFX",setting);
    	paalla = setting;
    	
    	int level = 0;
    	// Enabled effects select quality level 1 and disabled ones level 0. For example,
    	// SetEffects(false) stores false, sets level 0 and disables the post-process.
    	if(paalla)
    	{
    		level = 1;
    	}
    QualitySettings.SetQualityLevel(level,true);
    currentQuality = QualitySettings.GetQualityLevel();
    
    Camera.main.gameObject.GetComponent<SleekRender.SleekRenderPostProcess>().enabled = paalla;
    }
    
   
}
