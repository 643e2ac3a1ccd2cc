// Stand-in for TextMesh Pro's 3D text: it keeps its text, face colour and alpha, and like the real
// component it brings a Renderer onto its object.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : Component
	{
		public string text = "";
		public Color32 faceColor = new Color32(255, 255, 255, 255);
		public float alpha = 1f;

		protected internal override void Attached()
		{
			if (GetComponent<Renderer>() == null) gameObject.AddComponent<Renderer>();
		}
	}
}
