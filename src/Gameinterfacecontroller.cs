/*
 * Drives the in-game HUD of the helicopter levels. On load it activates the helicopter chosen by
 * the "Heli Selection" preference, stops its blades and sets its two material sets to opaque and
 * invisible. It keeps controls hidden until jsScript reports ready, then runs a count-driven intro
 * that ends with the power-up slider, and Onpowerchanged spins the blades up and, at value 1,
 * hands over to enableGameControls. The pause and help dialogs hide the HUD, pause the listed
 * audio sources and set Time.timeScale to 0, and their disable counterparts restore all of it. The
 * selected weapon is tracked in ammoRoster, and the missile counters are shown as two-digit text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameinterfacecontroller : MonoBehaviour {
	public GameObject joypad;
	public GameObject pausepad;
	public GameObject pauseDialog;
	public GameObject pauseButton;
	public GameObject map;
	public timer time;
	/// <summary>
	/// Intro step read by Update: on Level1, 0 and 1 start the how-to-fly and legends coroutines,
	/// and 2 shows the slider and moves on to 3, after which Update does nothing more with it; on
	/// other levels only 0 triggers the slider.
	/// </summary>
	public int count = 0;
	public SmoothFollow jsScript;
	public bool pauseDialogs;
	public GameObject howTofly;
	public GameObject legends;
	public GameObject one;
	public GameObject HeliPowerUpSlider;
	public GameObject Skip;
	public GameObject[] rings;
	public AudioSource[] clips;
	public Material[] mat;
	public Material[] mat2;
	/// <summary>
	/// Makes Update show Skip only on the first frame it finds jsScript not ready or a dialog open;
	/// nothing here resets it.
	/// </summary>
	public int sk2= 0;
	public float lastValue;

	/// <summary>
	/// These arrays, like crossHair, are indexed by Heli Selection minus 1, so selection 1 uses
	/// element 0.
	/// </summary>
	public csGun[] machineGun;
	public csGun[] rocket;
	public bool machineFire;
	public csGuidedSystem[] guided;

	public GameObject gun;
	public GameObject missile;
	public GameObject guidedsystem;
	/// <summary>
	/// Selected weapon: 1 gun, 2 rocket, 3 guided missile; the game starts on the gun.
	/// </summary>
	public int ammoRoster = 1;

	public GameObject xsymbol;

	public GameObject guns;
	public GameObject missiles;
	public GameObject gmissiles;

	/// <summary>
	/// The HUD text mirrors these counts through ToString("D2"), so 12 shows as "12" and 5 as "05".
	/// </summary>
	public int lmissileCount = 12;
	public int lgmissileCount = 0;

	public GameObject help;
	public GameObject nhlp;
	public GameObject phlp;
	public GameObject back;

	/// <summary>
	/// Lets the new-ammo animation play only on the first enableGameControls call in this scene.
	/// </summary>
	int ncount = 0;

	public GameObject[] helicopters;
	public GameObject[] crossHair;

	public GameObject addIcon;
	public GameObject pauseBackground;
	private GameObject pause;

	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads; only
	/// enableGameDialog touches it, flipping it on each call.
	/// </summary>
	private static bool addFlag = true;

	void Awake()
	{
		// Written again on every scene load, restarts included.
		PlayerPrefs.SetInt("LocalRetry",1);
		// Controls start hidden; Update keeps hiding them each frame until jsScript is ready.
		disableGameControls();
		// The preference defaults to 1; values 1 and 2 pick the first two helicopters and any
		// other value picks the third.
		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			helicopters[0].SetActive(true);
				
			// Joins the hinge on the first child of the helicopter's parent to this helicopter's
			// rigidbody.
			helicopters[0].transform.parent.GetChild(0).GetComponent<HingeJoint>().connectedBody = helicopters[0].GetComponent<Rigidbody>();
			
			// Blades start still; Onpowerchanged later sets their speed from the slider.
			GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>().animation["topBlades4th"].speed = 0;
			
			GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>().animation["backBlades4th"].speed = 0;
			// Only alpha changes: mat becomes fully opaque and mat2 fully transparent, the
			// starting point of the fade that Onpowerchanged drives.
			mat[0].SetColor("_Color",new Color(mat[0].color.r,mat[0].color.g, mat[0].color.b, 1F));
			mat2[0].SetColor("_Color",new Color(mat2[0].color.r,mat2[0].color.g, mat2[0].color.b, 0F));
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2){
			helicopters[1].SetActive(true);

			helicopters[1].transform.parent.GetChild(0).GetComponent<HingeJoint>().connectedBody = helicopters[1].GetComponent<Rigidbody>();

			GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>().animation["top_blades_2nd Heli"].speed = 0;
			
			GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>().animation["tail_2nd Helicopter"].speed = 0;
			mat[1].SetColor("_Color",new Color(mat[1].color.r,mat[1].color.g, mat[1].color.b, 1F));
			mat2[1].SetColor("_Color",new Color(mat2[1].color.r,mat2[1].color.g, mat2[1].color.b, 0F));
		}else{
			helicopters[2].SetActive(true);

			helicopters[2].transform.parent.GetChild(0).GetComponent<HingeJoint>().connectedBody = helicopters[2].GetComponent<Rigidbody>();

			// The third helicopter reuses the second helicopter's clip names.
			GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>().animation["top_blades_2nd Heli"].speed = 0;
			
			GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>().animation["tail_2nd Helicopter"].speed = 0;
			mat[2].SetColor("_Color",new Color(mat[2].color.r,mat[2].color.g, mat[2].color.b, 1F));
			mat2[2].SetColor("_Color",new Color(mat2[2].color.r,mat2[2].color.g, mat2[2].color.b, 0F));
		}

		missiles.transform.GetChild(0).GetComponent<Text>().text = lmissileCount.ToString("D2");
		gmissiles.transform.GetChild(0).GetComponent<Text>().text = lgmissileCount.ToString("D2");
	}

	void Update()
	{
		// While ready and no dialog is open, the intro advances; otherwise controls are hidden
		// every frame.
		if(jsScript.ready==true && pauseDialogs==false)
		{
			Skip.SetActive(false);
			if(Application.loadedLevelName=="Level1"){
			// Reached only after both intro dialogs finish; count moves to 3 so the slider and
			// ring hiding happen once.
			if(count==2){
					enablePowerUpSlider();
					for(int i=0; i<rings.Length; i++)
					{
						rings[i].SetActive(false);
					}

					count++;
				}else if(count==0){
					StartCoroutine("htf");
				}else if(count == 1){
					StartCoroutine("lngds");
				}
			}else{
				if(count==0){
					enablePowerUpSlider();
					for(int i=0; i<rings.Length; i++)
					{
						rings[i].SetActive(false);
					}
					count++;
				}
			}
		}else{
			if(sk2==0)
			{
				Skip.SetActive(true);
				sk2++;
			}
			disableGameControls();
		}
		
		// Fires once per frame for as long as the fire button is held.
		if(machineFire){
			machineGun[PlayerPrefs.GetInt("Heli Selection",1)-1].WeaponFire();
		}
	}

	/// <summary>
	/// Plays the how-to-fly dialog for 8 seconds, hides it, sets count to 1 and chains into the
	/// legends dialog.
	/// </summary>
	IEnumerator htf()
	{
		howTofly.GetComponent<Animation>().CrossFade("bigDialogAnimations");
		yield return new WaitForSeconds(8);
		howTofly.SetActive(false);

		count++;

		StartCoroutine("lngds");
		StopCoroutine("htf");
	}

	/// <summary>
	/// Shows legends for 8 seconds; count only reaches 2 after delay waits one more second.
	/// </summary>
	IEnumerator lngds()
	{
		legends.GetComponent<Animation>().CrossFade("bigDialogAnimations");
		yield return new WaitForSeconds(8);
		legends.SetActive(false);

		StartCoroutine("delay");
		StopCoroutine("lngds");
	}

	IEnumerator delay()
	{
		yield return new WaitForSeconds(1);
		count++;
		StopCoroutine("delay");
	}

	public void skip()
	{
		jsScript.skiper = true;
	}

	public void enablePowerUpSlider()
	{
		HeliPowerUpSlider.SetActive(true);
	}
	public void disablePowerUpSlider()
	{
		HeliPowerUpSlider.SetActive(false);
	}

	/// <summary>
	/// Missiles appear from build index 8 and guided missiles from 18, judged by
	/// Application.loadedLevel.
	/// </summary>
	public void enableGameControls()
	{
		joypad.gameObject.SetActive(true);
		pausepad.gameObject.SetActive(true);
		pauseButton.SetActive(true);
		time.status = true;
		gun.SetActive(true);
		guns.SetActive(true);
		if(Application.loadedLevel>=8)
		{
			missiles.SetActive(true);
		}else{
			missiles.SetActive(false);
		}
		if(Application.loadedLevel>=18)
		{
			gmissiles.SetActive(true);
		}else{
			gmissiles.SetActive(false);
		}
		// All three branches do the same thing: show the crosshair at index Heli Selection minus
		// 1.
		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}
		help.SetActive(true);
		// On Level6 and Level16 the object tagged newAmmo plays its dialog animation, once per
		// scene because of ncount.
		if(Application.loadedLevelName=="Level6" || Application.loadedLevelName == "Level16")
		{
			if(ncount==0)
			{
				GameObject.FindGameObjectWithTag("newAmmo").GetComponent<Animation>().Play("dialogsAnimation");
				ncount++;
			}
		}
	}

	public void disableGameControls()
	{
		joypad.gameObject.SetActive(false);
		pausepad.gameObject.SetActive(false);
		time.status = false;
		pauseButton.SetActive(false);
		gun.SetActive(false);
		guns.SetActive(false);
		missiles.SetActive(false);
		gmissiles.SetActive(false);
		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}
		help.SetActive(false);
	}

	/// <summary>
	/// Opens the pause dialog; disableGameDialog undoes each step here.
	/// </summary>
	public void enableGameDialog()
	{
		if(addFlag)
		{
			addFlag = false;
		}else{
			addFlag = true;
		}
		if(addIcon != null)
		{
			addIcon.SetActive(true);
		}
		pauseBackground.SetActive(true);
		pauseDialogs = true;
		joypad.gameObject.SetActive(false);
		pausepad.gameObject.SetActive(false);
		pauseDialog.SetActive(true);
		Skip.SetActive(false);
		pauseButton.SetActive(false);

		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}
		// xsymbol is found by tag while it is still active, because FindGameObjectWithTag skips
		// inactive objects and the disable methods need the reference.
		xsymbol = GameObject.FindGameObjectWithTag("clone");
		xsymbol.SetActive(false);
		gun.SetActive(false);
		guns.SetActive(false);
		missiles.SetActive(false);
		gmissiles.SetActive(false);
		help.SetActive(false);
		weaponDisabler();

		for(int i=0; i<clips.Length; i++)
		{
			clips[i].Pause();
		}

		// With timeScale at 0, the WaitForSeconds in the intro coroutines also stalls until play
		// resumes.
		Time.timeScale = 0;

	}
	/// <summary>
	/// The gun is shown only if it is the selected weapon, and weaponEnabler then reactivates
	/// whichever weapon ammoRoster names.
	/// </summary>
	public void disableGameDialog()
	{
		if(addIcon != null)
		{
			addIcon.SetActive(false);
		}
		pauseBackground.SetActive(false);
		pauseDialogs = false;
		joypad.SetActive(true);
		pausepad.SetActive(true);
		pauseButton.SetActive(true);
		pauseDialog.SetActive(false);

		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}
	
		Skip.SetActive(false);
		// Depends on xsymbol having been found by enableGameDialog or enableHelpDialog.
		xsymbol.SetActive(true);
		gun.SetActive(ammoRoster == 1);
		help.SetActive(true);
		guns.SetActive(true);
		print(Application.loadedLevel);
		if(Application.loadedLevel>=8)
		{
			missiles.SetActive(true);
		}else{
			missiles.SetActive(false);
		}
		if(Application.loadedLevel>=18)
		{
			gmissiles.SetActive(true);
		}else{
			gmissiles.SetActive(false);
		}
		weaponEnabler();
		for(int i=0; i<clips.Length; i++)
		{
			clips[i].Play();
		}
		time.status = true;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Pauses like enableGameDialog but shows the help pages instead of the pause dialog.
	/// </summary>
	public void enableHelpDialog(){
		pauseDialogs = true;
		joypad.gameObject.SetActive(false);
		pausepad.gameObject.SetActive(false);
		nhlp.SetActive(true);
		phlp.SetActive(true);
		back.SetActive(true);
		Skip.SetActive(false);
		pauseButton.SetActive(false);
		
		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(false);
		}

		help.SetActive(false);
		xsymbol = GameObject.FindGameObjectWithTag("clone");
		xsymbol.SetActive(false);
		gun.SetActive(false);
		guns.SetActive(false);
		missiles.SetActive(false);
		gmissiles.SetActive(false);
		weaponDisabler();

		for(int i=0; i<clips.Length; i++)
		{
			clips[i].Pause();
		}
		// Puts both help pages at fixed local positions before the first one is shown.
		howTofly.transform.localPosition = new Vector3(0,18,0);
		legends.transform.localPosition = new Vector3(0,24,0);
		
		// Starts on page one with only the next button, which overrides the phlp activation above.
		howTofly.SetActive(true);
		nhlp.SetActive(true);
		phlp.SetActive(false);

		Time.timeScale = 0;
	}

	/// <summary>
	/// Hides both pages, whichever was open, then restores the HUD, weapon, audio and time as
	/// disableGameDialog does.
	/// </summary>
	public void disableHelpDialog(){
		howTofly.SetActive(false);
		legends.SetActive(false);
		
		pauseDialogs = false;
		joypad.SetActive(true);
		pausepad.SetActive(true);
		pauseButton.SetActive(true);
		nhlp.SetActive(false);
		phlp.SetActive(false);
		back.SetActive(false);

		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2)
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}else
		{
			crossHair[PlayerPrefs.GetInt("Heli Selection",1)-1].SetActive(true);
		}
		Skip.SetActive(false);
		xsymbol.SetActive(true);
		gun.SetActive(ammoRoster == 1);
		guns.SetActive(true);
		help.SetActive(true);
		missiles.SetActive(Application.loadedLevel>=8);
		gmissiles.SetActive(Application.loadedLevel>=18);
		weaponEnabler();
	
		for(int i=0; i<clips.Length; i++)
		{
			clips[i].Play();
		}
		time.status = true;
		Time.timeScale = 1;
	}

	/// <summary>
	/// nextHelp and preHelp swap between the two pages and show only the arrow that leads to the
	/// other page.
	/// </summary>
	public void nextHelp()
	{
		howTofly.SetActive(false);
		legends.SetActive(true);
		nhlp.SetActive(false);
		phlp.SetActive(true);
	}
	public void preHelp()
	{
		legends.SetActive(false);
		howTofly.SetActive(true);
		nhlp.SetActive(true);
		phlp.SetActive(false);
	}

	/// <summary>
	/// timeScale is reset first because it persists across scenes and the dialogs may have set it
	/// to 0.
	/// </summary>
	public void loadMainMenu()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Main Menu");
	}
	public void restartLevel()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// Slider callback: the blade speed and engine pitch follow value, mat fades out and mat2 fades
	/// in as power rises.
	/// </summary>
	public void Onpowerchanged(float value)
	{
		if(PlayerPrefs.GetInt("Heli Selection",1)==1)
		{
			GameObject.FindGameObjectWithTag("blades").
				GetComponent<Animation>().animation["topBlades4th"].speed = value;
			
			GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>().animation["backBlades4th"].speed = value;
			// Switches to a transparent shader so the alpha changes become visible.
			mat[0].shader = Shader.Find("Transparent/Diffuse");
			// With value 0.4, alpha is set to 0.6 here and the next line lowers it to 0.2, while
			// mat2's alpha becomes 0.4/2 = 0.2.
			mat[0].SetColor("_Color",new Color(mat[0].color.r,mat[0].color.g, mat[0].color.b, 1-value));
			mat[0].SetColor("_Color",new Color(mat[0].color.r,mat[0].color.g, mat[0].color.b, mat[0].color.a-value));
			mat2[0].SetColor("_Color",new Color(mat2[0].color.r,mat2[0].color.g, mat2[0].color.b, value/2));
		}else if(PlayerPrefs.GetInt("Heli Selection",1)==2){
			GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>().animation["top_blades_2nd Heli"].speed = value;
			
			GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>().animation["tail_2nd Helicopter"].speed = value;
			mat[1].shader = Shader.Find("Transparent/Diffuse");
			mat[1].SetColor("_Color",new Color(mat[1].color.r,mat[1].color.g, mat[1].color.b, 1-value));
			mat[1].SetColor("_Color",new Color(mat[1].color.r,mat[1].color.g, mat[1].color.b, mat[1].color.a-value));
			mat2[1].SetColor("_Color",new Color(mat2[1].color.r,mat2[1].color.g, mat2[1].color.b, value/2));
		}else{
			GameObject.FindGameObjectWithTag("blades").GetComponent<Animation>().animation["top_blades_2nd Heli"].speed = value;
			
			GameObject.FindGameObjectWithTag("bblades").GetComponent<Animation>().animation["tail_2nd Helicopter"].speed = value;
			mat[2].shader = Shader.Find("Transparent/Diffuse");
			mat[2].SetColor("_Color",new Color(mat[2].color.r,mat[2].color.g, mat[2].color.b, 1-value));
			mat[2].SetColor("_Color",new Color(mat[2].color.r,mat[2].color.g, mat[2].color.b, mat[2].color.a-value));
			mat2[2].SetColor("_Color",new Color(mat2[2].color.r,mat2[2].color.g, mat2[2].color.b, value/2));
		}
		
		GameObject.FindGameObjectWithTag("Heli").GetComponent<AudioSource>().audio.pitch = value;
		
		// Only an exact value of 1 ends the power-up and starts the game controls.
		if(value==1)
		{
			disablePowerUpSlider();
			enableGameControls();
		}
		lastValue = value;
	}

	/// <summary>
	/// fireMachineGun and stopMachineGun form a held-button pair; Update fires the gun each frame
	/// between them.
	/// </summary>
	public void fireMachineGun()
	{
		machineFire = true;
	}
	
	public void stopMachineGun()
	{
		machineFire = false;
	}

	/// <summary>
	/// With rockets left, fires the selected helicopter's rocket and updates the counter; at zero
	/// it only plays the missile object's sound.
	/// </summary>
	public void fireMissile()
	{
		if(lmissileCount!=0)
		{
		    rocket[PlayerPrefs.GetInt("Heli Selection",1)-1].WeaponFire();
			lmissileCount--;
			missiles.transform.GetChild(0).GetComponent<Text>().text = lmissileCount.ToString("D2");
		}else{
			missile.GetComponent<AudioSource>().Play(); 
		}
	}

	/// <summary>
	/// Same pattern for guided missiles, which start at 0, so each press only plays the sound until
	/// the count is raised.
	/// </summary>
	public void fireGuidedMissile()
	{
		if(lgmissileCount!=0)
		{
		    guided[PlayerPrefs.GetInt("Heli Selection",1)-1].touchCall();
			lgmissileCount--;
			gmissiles.transform.GetChild(0).GetComponent<Text>().text = lgmissileCount.ToString("D2");
		}else{
			guidedsystem.GetComponent<AudioSource>().Play(); 
		}
	}

	public void selectGun()
	{
		weaponManager(1);
	}
	public void selectMissile()
	{
		weaponManager(2);
	}
	public void selectGmissile()
	{
		weaponManager(3);
	}

	/// <summary>
	/// Reselecting the current weapon does nothing; otherwise the old weapon plays its unactive
	/// animation and is hidden, and the new one plays its sound and select animation. Values
	/// outside 1 to 3 change nothing.
	/// </summary>
	public void weaponManager(int newWeapon)
	{
		if(ammoRoster==newWeapon) return;
		if(newWeapon == 1)
		{
			disableWeapon(ammoRoster);

			guns.GetComponent<AudioSource>().Play();
			guns.gameObject.GetComponent<Animation>().Play("selectAmmo");
			gun.SetActive(true); ammoRoster = newWeapon;
		}else if(newWeapon == 2)
		{
			disableWeapon(ammoRoster);

			missiles.GetComponent<AudioSource>().Play();
			missiles.gameObject.GetComponent<Animation>().Play("selectAmmo");
			missile.SetActive(true); ammoRoster = newWeapon;
		}else if(newWeapon == 3)
		{
			disableWeapon(ammoRoster);

			gmissiles.GetComponent<AudioSource>().Play();
			gmissiles.gameObject.GetComponent<Animation>().Play("selectAmmo");
			guidedsystem.SetActive(true); ammoRoster = newWeapon;
		}
	}

	public void disableWeapon(int weapon)
	{
		if(weapon == 1)
		{
			guns.gameObject.GetComponent<Animation>().Play("unactive");
			gun.SetActive(false);
		}else if(weapon == 2)
		{
			missiles.gameObject.GetComponent<Animation>().Play("unactive");
			missile.SetActive(false);
		}else if(weapon == 3)
		{
			gmissiles.gameObject.GetComponent<Animation>().Play("unactive");
			guidedsystem.SetActive(false);
		}
	}

	/// <summary>
	/// Hides only the weapon named by ammoRoster; weaponEnabler below shows it again when a dialog
	/// closes.
	/// </summary>
	public void weaponDisabler()
	{
		if(ammoRoster == 1)
		{
			gun.SetActive(false); 
		}if(ammoRoster == 2)
		{
			missile.SetActive(false); 
		}if(ammoRoster == 3)
		{
			guidedsystem.SetActive(false); 
		}
	}

	public void weaponEnabler()
	{
		if(ammoRoster == 1)
		{
			gun.SetActive(true);
		}if(ammoRoster == 2)
		{
			missile.SetActive(true); 
		}if(ammoRoster == 3)
		{
			guidedsystem.SetActive(true); 
		}
	}

	/// <summary>
	/// Yes and No forward the choice to the HeliDest component on the object tagged model; Yes also
	/// activates that component's pause object.
	/// </summary>
	public void Yes()
	{
		GameObject.FindGameObjectWithTag("model").GetComponent<HeliDest>().saveMeYes();
		GameObject.FindGameObjectWithTag("model").GetComponent<HeliDest>().pause.SetActive(true);
	}
	public void No()
	{
		GameObject.FindGameObjectWithTag("model").GetComponent<HeliDest>().saveMeNo();
	}
}
