// Stand-in for Unity's UI (UnityEngine.UI, EventSystems): fading graphics, a fixed-width font, vertex effects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
		public bool IsActive() => isActiveAndEnabled;
	}
}

namespace UnityEngine.UI {
	public class Graphic : EventSystems.UIBehaviour {
		public float alpha = 1;
		float fadeFrom = 1, fadeTo = 1, fadeTime, fadeElapsed;
		public List<UIVertex> vertices = new List<UIVertex>();

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = this.alpha;
			fadeTo = alpha;
			fadeTime = duration;
			fadeElapsed = 0;
			Fade(0);
		}

		internal void Fade(float deltaTime)
		{
			fadeElapsed += deltaTime;
			alpha = fadeElapsed >= fadeTime ? fadeTo : fadeFrom + (fadeTo - fadeFrom) * fadeElapsed / fadeTime;
		}

		//Four vertices to a character, through the vertex effects
		public void SetVerticesDirty()
		{
			vertices.Clear();
			string text = (this as Text)?.text ?? "";
			for(int i = 0; i < text.Length * 4; i++)
			{
				//Character i / 4, its corners from the bottom left, clockwise
				int corner = i % 4;
				vertices.Add(new UIVertex { position = new Vector3((i / 4 + corner / 2) * Text.charWidth, corner == 1 || corner == 2 ? Text.lineHeight : 0, 0) });
			}
			foreach(BaseVertexEffect effect in gameObject.components.OfType<BaseVertexEffect>().Where(e => e.IsActive()))
			{
				effect.ModifyVertices(vertices);
			}
		}
	}

	public class Text : Graphic {
		internal const float charWidth = 7, lineHeight = 17;
		public string text = "";
	}

	public class Image : Graphic {
	}

	public class RawImage : Graphic {
	}

	public abstract class BaseVertexEffect : EventSystems.UIBehaviour {
		public abstract void ModifyVertices(List<UIVertex> verts);
	}

	public static class LayoutUtility {
		static string TextOf(RectTransform rt) => rt.children.Prepend(rt).Select(c => c.GetComponent<Text>()).FirstOrDefault(t => t != null)?.text ?? "";

		//The text's width on one line
		public static float GetPreferredWidth(RectTransform rt) => TextOf(rt).Length * Text.charWidth;

		//The height of its lines, wrapped at the rect's width
		public static float GetPreferredHeight(RectTransform rt)
		{
			int perLine = Math.Max(1, (int)(rt.rect.width / Text.charWidth));
			return (TextOf(rt).Length + perLine - 1) / perLine * Text.lineHeight;
		}
	}
}
