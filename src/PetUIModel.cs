/*
 * Renders one shop pet into its own texture for display in a UI image. Create clones the model and
 * a camera prefab under a shared parent and points the camera at the texture. Show puts that
 * texture on a RawImage and activates both objects, and Hide deactivates them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetUIModel
{

	public RenderTexture Texture;
	public ShopTemplate  Template;
	public Camera        PetCamera;
	public GameObject    PetGameObject;
	
	public PetUIModel()
	{

	}

	public void Show( RawImage rawImage )
	{
		rawImage.texture = Texture;
		PetCamera.gameObject.SetActive( true );
		PetGameObject.gameObject.SetActive( true );
	}
	
	public void Hide()
	{
		PetCamera.gameObject.SetActive( false );
		PetGameObject.gameObject.SetActive( false );
	}

	/// <summary>
	/// Call this before Show or Hide, which use PetCamera and PetGameObject. If the camera prefab
	/// fails to load, PetCamera stays unset.
	/// </summary>
	public void Create( ShopTemplate template, GameObject gameObject, int offset )
	{
		Template = template;
		
		Texture                         =  new RenderTexture( 256, 256, 16, RenderTextureFormat.ARGB32 );
		Texture.Create();
		
		PetGameObject                   =  GameObject.Instantiate( gameObject );
		PetGameObject.transform.SetParent( SceneOption.instance.panelPet.panelPetTame.NpcParent );
		// Each offset step moves 10 units along z, so pets under the same parent stay apart. For
		// example, an offset of 2 puts the model at z 20 and its camera at z 17.
		PetGameObject.transform.localPosition = new Vector3( 0, 0, offset * 10 );
		PetGameObject.name              =  template.name + "Model";

		var cameraPrefab = Resources.Load( "prefab/NPC_UI/CameraUI" ) as GameObject;
		if( cameraPrefab != null ) {
			PetCamera               =  GameObject.Instantiate( cameraPrefab ).GetComponent<Camera>();
			PetCamera.targetTexture =  Texture;
			
			PetCamera.transform.SetParent( SceneOption.instance.panelPet.panelPetTame.NpcParent );
			PetCamera.transform.localPosition = new Vector3( 0.2f, 1f, ( offset * 10 ) - 3 );
			PetCamera.name = template.name + "Camera";

			if( template.name == "dino_pteranodon" )
				PetCamera.transform.localPosition = new Vector3( 0.2f, 1.8f, ( offset * 10 ) - 3 );
		}
	}
}
