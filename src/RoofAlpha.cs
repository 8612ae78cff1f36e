using UnityEngine;

//we will attach 2 quads to every roof, see "quad" object in prefabs!
//these quads will render in the last rendering queue, after transparent, hiding our level.
//they will have a shader that acts like the "invisibility cloak" shader from Harry Potter, rendering the transparent object
//but keeping whatever we look at no
public class RoofAlpha : MonoBehaviour {
	
	/// <summary>
	/// Alpha stays in the range 0 to 1.
	/// </summary>
	private float currentAlpha = 1f; //our current alpha, starting out at 1 (completely opaque)
	
	public float fadeRate = 2f; //how fast we change our alpha
	
	void Update () {
		// Looks up the Player by name every frame, while Radio finds it by tag.
		if (collider.bounds.Contains(GameObject.Find ("Player").transform.position)) { //if we are inside our containing box for our node, we want to 
			if (currentAlpha > 0) {
				// Example: with a fadeRate of 2 a full fade takes half a second.
				currentAlpha -= fadeRate * Time.deltaTime;//simply lower alpha
			}
			// Clamping after the step stops a large deltaTime from pushing alpha below zero.
			if (currentAlpha < 0) {
				currentAlpha = 0;//if somehow we are not visible, we will just set alpha to 0
			}
		} else {
			if (currentAlpha < 1) {
				currentAlpha += fadeRate * Time.deltaTime;//if we are away from the block, we will raise the alpha again
			}
			if (currentAlpha > 1){
				currentAlpha = 1;//cap at 1
			}
		}
	
	foreach (Material m in gameObject.renderer.materials) { //for each material we have (should only be one for a quad)
		// White is used with only alpha changing, so any tint already set on the material is
		// overwritten.
		m.color = new Color(1,1,1,currentAlpha);//change our alpha, this versino of color is r,g,b,a
		}
	}
//end update
	
}//end class roofAlpha
