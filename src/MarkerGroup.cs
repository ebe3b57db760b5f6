/*
 * Exposes the marker group's RectTransform, fetched lazily and cached; RequireComponent makes sure
 * one exists.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour {
    private RectTransform _rectTransform;
	
	public RectTransform MarkerGroupRect {
		get {
			if (!_rectTransform) {
				_rectTransform = GetComponent<RectTransform>();
			}
			
			return _rectTransform;
		}
	}
}
