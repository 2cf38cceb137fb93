using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the scene view camera also drives reflection and water updates for
/// this tile.
/// </summary>
[ExecuteInEditMode]
public class WaterTile : MonoBehaviour
{
	public PlanarReflection reflection;
	public WaterBase waterBase;
	
	public void Start ()
	{
		AcquireComponents();
	}
	
	void AcquireComponents()
	{
		// A parent's components win over this object's own; the tile's own components are looked
		// up only when it has no parent.
		if( !reflection ) {
			if( transform.parent ) {
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else {
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}
		
		if( !waterBase ) {
			if( transform.parent ) {
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else {
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}
	
	// This is called when it's known that the object will be rendered by some
	// camera. We render reflections / refractions and do other updates here.
	// Because the script executes in edit mode, reflections for the scene view
	// camera will just work!
	public void OnWillRenderObject()
	{
		// Either reference may be missing, so each is notified separately and a missing one is
		// skipped.
		if( reflection ) {
			reflection.WaterTileBeingRendered(transform, Camera.current);
		}
		if( waterBase ) {
			waterBase.WaterTileBeingRendered(transform, Camera.current);
		}
	}
}
