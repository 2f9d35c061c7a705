/*
 * Drives the paint screen's toolbar, showing one of five panels at a time and keeping brush
 * settings in step with static fields on PaintingScript. Start copies PaintingScript's boundary
 * flag, line width and stroke width into the controls; from then on Update writes the slider
 * values back every frame, so the sliders decide those widths. Choosing a brush type stores it in
 * GlobalValues.BrushType and returns to the bottom panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PintUIBtnPanels : MonoBehaviour {

	public Sprite[] BrushSprite;
	public Image BrushSelectImage;
	public Toggle EnableBoundryCheck;
	public GameObject UnDoBtn;
	public GameObject BottomBottons;
	public GameObject saveBtnPanel;
	public GameObject ZoomePanel;
	public GameObject BrushSelectPanel;
	public GameObject BrushProperties;
	public GameObject BrushPropertiesBrn;
	public Text BrushSize;
	public Text Optacity;

	public Slider BrushSizeSlider;
	public Slider BrushOptacitySlider;

	public DesolveSpriteTest desolvespriteTest;

	void Start()
	{		
		EnableBoundryCheck.isOn = PaintingScript.EnableBoundryCheck;
		BrushSizeSlider.value = PaintingScript.lineWidth;
		BrushOptacitySlider.value = PaintingScript.strokeWidth;
		BottomBottons.SetActive (true);
		saveBtnPanel.SetActive (false);
		ZoomePanel.SetActive (false);
		BrushSelectPanel.SetActive (false);
		BrushProperties.SetActive (false);
	}

	void Update()
	{				
		// BrushType is 1-based, so types 1 to 3 map to BrushSprite entries 0 to 2; the array needs
		// a sprite for the highest type in use.
		BrushSelectImage.sprite = BrushSprite [GlobalValues.BrushType - 1];
		PaintingScript.lineWidth = BrushSizeSlider.value;
		PaintingScript.strokeWidth = BrushOptacitySlider.value;
		// Appending an empty string turns the float into its display text, e.g. 12.5 shows as
		// "12.5".
		BrushSize.text = PaintingScript.lineWidth+"";
		Optacity.text = PaintingScript.strokeWidth+"";
		// The properties button is hidden for type 1 and shown for types 2 and 3; any other value
		// leaves it as it was.
		if (GlobalValues.BrushType == 1) {
			BrushPropertiesBrn.SetActive (false);
		} else if (GlobalValues.BrushType == 2 || GlobalValues.BrushType == 3) {
			BrushPropertiesBrn.SetActive (true);
		}
	}

	public void BoundryEnable()
	{
		// Hooked to the toggle; Start reads the static flag only once, so later changes flow in
		// this direction only.
		PaintingScript.EnableBoundryCheck = EnableBoundryCheck.isOn;
	}

	/// <summary>
	/// Each panel method activates one of the five panels and deactivates the other four.
	/// </summary>
	public void BackToBottomPanel()
	{		
		BottomBottons.SetActive (true);
		saveBtnPanel.SetActive (false);
		ZoomePanel.SetActive (false);
		BrushSelectPanel.SetActive (false);
		BrushProperties.SetActive (false);
	}

	public void BrushSelectPanelMethod()
	{
		BottomBottons.SetActive (false);
		saveBtnPanel.SetActive (false);
		ZoomePanel.SetActive (false);
		BrushSelectPanel.SetActive (true);
		BrushProperties.SetActive (false);
	}

	public void SaveImagePanelMethod()
	{
		BottomBottons.SetActive (false);
		saveBtnPanel.SetActive (true);
		ZoomePanel.SetActive (false);
		BrushSelectPanel.SetActive (false);
		BrushProperties.SetActive (false);
	}

	public void ZoomePanelMethod()
	{
		BottomBottons.SetActive (false);
		saveBtnPanel.SetActive (false);
		ZoomePanel.SetActive (true);
		BrushSelectPanel.SetActive (false);
		BrushProperties.SetActive (false);
	}

	public void BrushPropertiesMethod()
	{
		BottomBottons.SetActive (false);
		saveBtnPanel.SetActive (false);
		ZoomePanel.SetActive (false);
		BrushSelectPanel.SetActive (false);
		BrushProperties.SetActive (true);
	}

	public void FloodPaintType()
	{
		// Only this choice merges the outline into the painted texture before changing the type;
		// the two brush choices do not.
		desolvespriteTest.MergeImages ();
		GlobalValues.BrushType = 1;
		BackToBottomPanel ();
	}

	public void BrushPaintType()
	{		
		GlobalValues.BrushType = 2;
		BackToBottomPanel ();
	}

	public void BrushTextureType()
	{
		GlobalValues.BrushType = 3;
		BackToBottomPanel ();
	}
}
