/*
 * Caches the arrow's RectTransform on first access, logging an error if it is absent, and sets its
 * rotation.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {
    private RectTransform _arrowRect;
	
	public RectTransform ArrowRect {
		get {
			if (!_arrowRect) {
				_arrowRect = GetComponent<RectTransform>();
				
				if (!_arrowRect) {
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}
			}
			
			return _arrowRect;
		}
	}
	
	public void rotate(Quaternion quat) {
		// This sets world rotation, not localRotation, so any parent rotation is overridden.
		ArrowRect.rotation = quat;
	}
}
