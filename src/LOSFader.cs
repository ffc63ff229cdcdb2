using UnityEngine;

public class LOSFader : MonoBehaviour {

	internal Material[] originalMaterials;
	
	internal bool fadingOut;

	internal Renderer myRenderer;

	internal float fadeAmount = 0.5f;

	internal float fadeTime = 0.25f;


	void Awake()
	{
		//now check first if we have a renderer, else destroy ourselves
		myRenderer = GetComponent<Renderer> ();
		if (myRenderer) {
			//remember the original shared materials so they can be restored later
			originalMaterials = myRenderer.sharedMaterials;
			//make sure the shader is set to fade and not to transparent
			
			myRenderer.material.SetFloat("_Mode", 2);
			myRenderer.material.SetInt ("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
			myRenderer.material.SetInt ("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			myRenderer.material.SetInt ("_ZWrite", 0);
			myRenderer.material.DisableKeyword ("_ALPHATEST_ON");
			myRenderer.material.DisableKeyword ("_ALPHABLEND_ON");
			myRenderer.material.EnableKeyword ("_ALPHAPREMULTIPLY_ON");
			myRenderer.material.renderQueue = 3000;
		}
		else
		{
			Destroy(GetComponent<LOSFader>());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//only do stuff if there is a renderer
		if (myRenderer) {
			//fade out first
			if (fadingOut) {
				if (myRenderer.material.color.a > fadeAmount) {

					foreach (Material mat in myRenderer.materials) {
						//change the colour of all of our materials
						mat.color = new Color (myRenderer.material.color.r, 
						                             myRenderer.material.color.g, 
						                             myRenderer.material.color.b,
						                             myRenderer.material.color.a -
						                             Time.deltaTime * ((1.0f) - fadeAmount) / fadeTime);
					}

				}
			}
		
			//fade in
			if (!fadingOut) {
				if (myRenderer.material.color.a < 1.0f) {
					foreach (Material mat in myRenderer.materials) {
						//change the colour of all of our materials
						mat.color = new Color (myRenderer.material.color.r, 
						                             myRenderer.material.color.g, 
						                             myRenderer.material.color.b,
						                             myRenderer.material.color.a +
						                             Time.deltaTime * ((1.0f) - fadeAmount) / fadeTime);
					}
				} else {
					//redundant check makes sure we stop when we get back to 1.0f alpha
					if (myRenderer.sharedMaterials [0] != originalMaterials [0]) {
                        myRenderer.sharedMaterials = originalMaterials;
                        Destroy (GetComponent<LOSFader> ());
					}
				}
			}
		}
	}

	internal void FadeOut()
	{
		fadingOut = true;
	}

	internal void FadeIn()
	{
		fadingOut = false;
	}

}
