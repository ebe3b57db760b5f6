/*
 * Caches the inner map's RectTransform on first access and derives a radius from its local
 * corners.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour {

	private RectTransform _innerMapRect;

	public RectTransform InnerMapRect {
		get {
			if (!_innerMapRect) {
				_innerMapRect = GetComponent<RectTransform>();
			}
			
			return _innerMapRect;
		}
	}
	
	/// <summary>
	/// Returns the smaller absolute coordinate of the bottom-left local corner. For a centered
	/// 200x100 rect that corner is (-100,-50), which gives 50.
	/// </summary>
	public float getMapRadius() {
		Vector3[] worldCorners = new Vector3[4];
		
		InnerMapRect.GetLocalCorners(worldCorners);

		float radius;
		
		if (Mathf.Abs(worldCorners[0].x) < Mathf.Abs(worldCorners[0].y)) {
			radius = Mathf.Abs(worldCorners[0].x);
		} else {
			radius = Mathf.Abs(worldCorners[0].y);
		}

		return radius;
	}
}
