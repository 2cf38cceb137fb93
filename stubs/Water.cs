// Stand-ins for the engine's standard water assets (PlanarReflection, WaterBase), a renderer part: each keeps the tile
// and camera it was told of.
using UnityEngine;

public class PlanarReflection : MonoBehaviour {
	public Transform tile;
	public Camera renderedBy;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		tile = tr;
		renderedBy = currentCam;
	}
}

public class WaterBase : MonoBehaviour {
	public Transform tile;
	public Camera renderedBy;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		tile = tr;
		renderedBy = currentCam;
	}
}
