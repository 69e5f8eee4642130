// Headless stand-in of the Unity engine's UI (UnityEngine.UI), written for this project (not
// Unity's code): the UI components hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";
		public int fontSize = 14;
		public virtual string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	[RequireComponent(typeof(RectTransform))]
	public class Slider : MonoBehaviour
	{
		public float minValue;
		public float maxValue = 1f;
		[SerializeField] float m_Value;
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
	}

	[RequireComponent(typeof(RectTransform))]
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
