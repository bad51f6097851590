/*
 * Turns touches into a virtual joystick. A touch that begins on the collider named "button" places
 * the base and handle under the finger and records that point as the centre c. Dragging moves the
 * handle, and getCalculations maps the angle and distance from c into horizontal and vertical,
 * which Horizontal and Vertical return. A touch on "boundries", a lift or a cancel recentres the
 * controls and zeros the output.
 */
using UnityEngine;

public class Touchcontrols : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit=new RaycastHit();
	public GameObject button,cameras;
	/// <summary>
	/// Screen-space points: c is the joystick centre and r the current touch; d and a are their
	/// distance in pixels and angle in degrees.
	/// </summary>
	public Vector2 l,r,c;
	public float d,a;
	public GameObject baseCont,handCont;
	public float vertical,horizontal;
	public bool tremoved = true;

	void Update(){		
		for(int i=0;i<Input.touchCount;i++){
			Touch touch=Input.GetTouch(i);
			ray= cameras.GetComponent<Camera>().ScreenPointToRay(touch.position);
			if(Physics.Raycast(ray,out hit)){
				if(touch.phase==TouchPhase.Began){				
					if(hit.collider.name=="boundries")
					{
						baseCont.transform.localPosition = new Vector3(0,0,0);
						handCont.transform.localPosition = new Vector3(0,0,0);
					}					
					if(hit.collider.name=="button"){
						if(tremoved){						
							c=new Vector2(touch.position.x, touch.position.y);
							l=new Vector2(touch.position.x-20, touch.position.y);	
						}
			            // At touch start r equals c, so d is 0 and a is Atan2(0, 0) = 0, which
			            // getCalculations turns into zero output.
			            r=new Vector2(touch.position.x, touch.position.y);
			            float x=r.x-c.x;
			            float y=r.y-c.y;
						float atan = Mathf.Atan2(y, x);
		 				// Atan2 gives radians from -π to π; this factor turns them into degrees
		 				// from -180 to 180, the range getCalculations bins.
		 				atan *= 57.295776f;	
			            d=Vector2.Distance(c, r);
						a = atan;
						getCalculations(a,d);	
						baseCont.transform.position = cameras.GetComponent<Camera>().ScreenToWorldPoint(touch.position); 
						handCont.transform.position = cameras.GetComponent<Camera>().ScreenToWorldPoint(touch.position);   
                        
                    }
                }
                
				if(touch.phase == TouchPhase.Stationary)
				{
					if(hit.collider.name=="boundries")
					{
						baseCont.transform.localPosition = new Vector3(0,0,0);
						handCont.transform.localPosition = new Vector3(0,0,0);
					}
				}
				
				if(touch.phase==TouchPhase.Moved){				
					if(hit.collider.name=="boundries")
					{
						baseCont.transform.localPosition = new Vector3(0,0,0);
						handCont.transform.localPosition = new Vector3(0,0,0);
						c = new Vector2(0,0);
						l = new Vector2(0,0);
						r = new Vector2(0,0);
						d=0;
						a=0;
						getCalculations(a,d);
						// Returning leaves the rest of this frame's touches unhandled, so one
						// touch on the boundary cancels the stick for the whole frame.
						return;
					}
					else 
					if(hit.collider.name=="button"){					
						handCont.transform.position = cameras.GetComponent<Camera>().ScreenToWorldPoint(touch.position);   
						r=new Vector2(touch.position.x, touch.position.y);
			            float x=r.x-c.x;
			            float y=r.y-c.y;
						float atan = Mathf.Atan2(y, x);
						atan *= 57.295776f;
			            d=Vector2.Distance(c, r);
						a = atan;
						getCalculations(a,d);
					}

				}
				// The reset runs only when the lifted touch still hits some collider, because this
				// block sits inside the raycast test.
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if(hit.collider.name=="boundries")
					{							
						baseCont.transform.localPosition = new Vector3(0,0,0);
						handCont.transform.localPosition = new Vector3(0,0,0);
						d=0;
						a=0;	
						getCalculations(a,d);
					}
					tremoved = true;
					c = new Vector2(0,0);
					l = new Vector2(0,0);
					r = new Vector2(0,0);
					baseCont.transform.localPosition = new Vector3(0,0,0);
					handCont.transform.localPosition = new Vector3(0,0,0);
					d=0;
					a=0;
					getCalculations(a,d);		
					horizontal = 0;
					vertical = 0; 
                }
			}
		}
	}		



    public float Horizontal() {
        return horizontal;
    }

    public float Vertical() {
        return vertical;
    }
	
    /// <summary>
    /// Maps angle a and distance d to an output pair: a picks one of eight sectors around the
    /// centre, and d picks the size, 0.5 up to 200 pixels and 1 beyond. A drag of 250 pixels
    /// straight right gives a = 0 and d = 250, so horizontal 1 and vertical 0; 100 pixels straight
    /// up gives a = 90, so vertical 0.5.
    /// </summary>
    public void getCalculations(float a, float d) {
        if (a <= 20 && a >= -20) {
            if (d > 0 && d <= 200) {
                horizontal = 0.5f;
                vertical = 0f;
            }
            if (d > 200) {
                horizontal = 1f;
                vertical = 0f;
            }
        }
        else if (a <= -160 || a >= 160) {
            if (d > 0 && d <= 200) {
                horizontal = -0.5f;
                vertical = 0f;
            }
			
            if (d > 200) {
                horizontal = -1f;
                vertical = 0f;
            }
        }

        else if (a <= 60 && a > 20) {
            if (d > 0 && d <= 200) {
                horizontal = 0.3f;
                vertical = 0.5f;
            }
            if (d > 200) {
                horizontal = 0.3f;
                vertical = 1f;
            }
        }
        else if (a < -20 && a >= -60) {
            if (d > 0 && d <= 200) {
                horizontal = 0.3f;
                vertical = -0.5f;
            }
            if (d > 200) {
                horizontal = 0.3f;
                vertical = -1f;
            }
        }
        else if (a <= 110 && a > 60) {
            if (d > 0 && d <= 200) {
                horizontal = 0f;
                vertical = 0.5f;
            }
            if (d > 200) {
                horizontal = 0f;
                vertical = 1f;
            }
        }
        else if (a < -60 && a >= -110) {
            if (d > 0 && d <= 200) {
                horizontal = 0f;
                vertical = -0.5f;
            }
            if (d > 200) {
                horizontal = 0f;
                vertical = -1f;
            }
        }
        else if (a > -160 && a < -110) {
            if (d > 0 && d <= 200) {
                horizontal = -0.3f;
                vertical = -0.5f;
            }
            if (d > 200) {
                horizontal = -0.3f;
                vertical = -1f;
            }
        }
        else if (a < 160 && a > 110) {
            if (d > 0 && d <= 200) {
                horizontal = -0.3f;
                vertical = 0.5f;
            }
            if (d > 200) {
                horizontal = -0.3f;
                vertical = 1f;
            }
        }
        else {
            horizontal = 0f;
            vertical = 0f;
        }
		
		// With d at 0 no size test inside a sector runs, so the previous output would stay; for a
		// = 0 and d = 0, as at touch start, this zeros it.
		if(a==0 && d==0)
		{
			horizontal=0;
			vertical=0; 
		}
        
    }

    /// <summary>
    /// Zeros the output and recentres both control objects but leaves c, r, d, a and tremoved as
    /// they are.
    /// </summary>
    public void ControlsReset() {
        vertical = 0f;
        horizontal = 0f;
        baseCont.transform.localPosition = new Vector3(0, 0, 0);
        handCont.transform.localPosition = new Vector3(0, 0, 0);
    }
}
