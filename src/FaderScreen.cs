/*
 * Fades the attached sprite to transparent after the scene starts. Update keeps stepping the fade
 * while screenFading is set. Once startscene sees alpha at 0.05 or less, it hides the sprite and
 * stops.
 */
using UnityEngine;

public class FaderScreen : MonoBehaviour {


	//Fade speed
	public float fadeSpeed = 1.5f;

	//check when screen should fade
	public bool screenFading = true;


	private SpriteRenderer render;

	void Awake(){
		render =  GetComponent<SpriteRenderer>();
	}



	 void Update ()
	{
		if(screenFading == true){
			startscene();
		}
	}


	void startscene(){
		fadetoclear();
		if(render.color.a <= 0.05f){
			render.color = Color.clear;
			render.enabled = false;
			screenFading =false;
		}

	}

	 /// <summary>
	 /// Each frame Lerp closes a fadeSpeed*deltaTime share of the gap to transparent. For example,
	 /// 1.5*0.02 = 0.03, so alpha 1 becomes 0.97. The alpha only approaches zero and never reaches
	 /// it, so startscene needs its 0.05 cutoff to finish.
	 /// </summary>
	 void fadetoclear(){
		//2. Lerp
		render.color = Color.Lerp(render.color, Color.clear, fadeSpeed * Time.deltaTime);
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
