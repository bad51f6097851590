/*
 * Fades a full-screen GUITexture from its starting colour to transparent at scene start. Once
 * alpha falls to 0.05 or less, it disables the texture and stops.
 */
using UnityEngine;

public class Sample2 : MonoBehaviour {

	//Fade speed
	public float fadeSpeed = 1.5f;
	
	//check when screen should fade
	public bool screenFading = true;

	void Awake(){
		// Sizes the texture to the screen resolution at wake time, so the fade covers the whole
		// view.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	

	
	void Update ()
	{
		if(screenFading == true){
			startscene();
		}
	}
	
	
	void startscene(){
		fadetoclear();
		if(guiTexture.color.a <= 0.05f){
			guiTexture.color = Color.clear;
			guiTexture.enabled =false;
			screenFading =false;
		}
		
	}
	
	void fadetoclear(){
		//2. Lerp
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	void fadetoblack(){
		//2. Lerp
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	void EndScene(){
		guiTexture.enabled = true;
		fadetoblack();
		
		if(guiTexture.color.a >= 0.95f){
			print ("I am called");
		}
		
	}
}
