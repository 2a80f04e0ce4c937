/*
 * Mirrors a source Text into this label on any key press and scales it from a Slider_2D while the
 * primary click is held. Activate switches the carrier's relocatable state, the button colours and
 * the slider mark together; OnDisable always switches them off. While the carrier is relocatable,
 * a non-pool legend's background blinks green in the second half of each second. A pool legend
 * follows its pool's position, offset -2 on z.
 */
using Zalnorel.Global;
using UnityEngine;
using UnityEngine.UI;

public class Legend : MonoBehaviour
{
	[SerializeField]
	private Slider_2D slider;

	[SerializeField]
	private Text sourceField;

	[SerializeField]
	private Image background;

	[SerializeField]
	private MapObjectsCarrier carrier;

	[SerializeField]
	private GameObject button;

	[SerializeField]
	private bool poolLegend;

	private Transform pool;

	private Transform scalingObject;

	private Text targetField;

	private (Color, Color) buttonColor = (Color.green, new Color(0.38f, 0.38f, 0.48f));

	private float Scaling
	{
		set
		{
			// Uniform x/y scale of (max/2 + value) / 500, with z fixed at 0.1; a max degree of 360
			// and value 40 give (180 + 40) / 500 = 0.44.
			scalingObject.localScale = new Vector3((slider.GetMaxDegree() / 2f + value) / 500f, (slider.GetMaxDegree() / 2f + value) / 500f, 0.1f);
		}
	}

	private void Start()
	{
		RefreshTargetField();
		// A pool legend scales itself; any other legend scales only its background.
		scalingObject = poolLegend ? transform : background.transform;
		Scaling = slider.Value;
	}

	public void RefreshTargetField()
	{
		GetComponent<Text>().text = sourceField.text;
	}

	public void SetPool(Transform _pool)
	{
		pool = _pool;
	}

	public void Activate(bool _activate = true)
	{
		// An inactive legend is never switched on; switching off always runs, as from OnDisable.
		if (_activate && !GetComponent<Text>().gameObject.activeSelf)
		{
			return;
		}
		if (carrier)
		{
			carrier.MakeRelocatable(_activate);
		}
		if (!_activate && background)
		{
			background.color = Color.clear;
		}
		if (button)
		{
			button.GetComponent<Image>().color = (_activate ? buttonColor.Item1 : buttonColor.Item2);
			button.GetComponentInChildren<Text>().color = (_activate ? Color.black : Color.white);
		}
		if (slider)
		{
			slider.MarkObjectAsActivated(_activate);
		}
	}

	private void OnDisable()
	{
		Activate(_activate: false);
	}

	private void Update()
	{
		if (Input.anyKeyDown)
		{
			RefreshTargetField();
		}
		if (slider && PC.In.Click1Hold())
		{
			Scaling = slider.Value;
		}
		if (carrier && carrier.CheckRelocatability() && !poolLegend)
		{
			bool blinkOn = Time.time % 1f > 0.5f;
			background.color = (blinkOn ? Color.green : Color.clear);
		}
		if (poolLegend && pool)
		{
			transform.localPosition = pool.localPosition + new Vector3(0f, 0f, -2f);
		}
	}
}
