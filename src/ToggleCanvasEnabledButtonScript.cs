/*
 * A button face whose Enable setter recolors the Image and any child Text and shows or hides
 * targetCanvas to match; the enable field only records the last value.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ToggleCanvasEnabledButtonScript : MonoBehaviour {
	public Color normalColor;
	public Color disableColor;
	public Canvas targetCanvas;
	private bool enable = true;
	public bool Enable {
		set {
			Image image = GetComponent<Image>();
			image.color = value ? normalColor : disableColor;
			Text text =GetComponentInChildren<Text>();
			// The child Text is optional; it turns white when enabled and black when disabled.
			if(text){
				text.color = value ? Color.white : Color.black;
			}
			targetCanvas.gameObject.SetActive(value);
			this.enable = value;
		}
	}
}
