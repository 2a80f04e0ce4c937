/*
 * Pairs a float with a Unity InputField. SetValue stores the number and shows it with an optional
 * suffix; SetEmpty clears only the text. RefreshValue parses the first space-separated token back
 * into value, so "12.5 m" reads "12.5". GetValue returns 1 until either runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputField_DATA : MonoBehaviour
{
	private float value = 1f;

	private InputField inputField;

	private void Start()
	{
		inputField = GetComponent<InputField>();
	}

	public void SetValue(float _value, string _ending = "")
	{
		if (!inputField)
		{
			inputField = GetComponent<InputField>();
		}
		value = _value;
		inputField.text = _value.ToString() + _ending;
	}

	public void SetEmpty()
	{
		if (!inputField)
		{
			inputField = GetComponent<InputField>();
		}
		inputField.text = "";
	}

	public void RefreshValue()
	{
		Debug.Log("REFRESH VALUE +++++++++++++++");
		string text = inputField.text.Split(' ')[0];
		value = Zalnorel.Global.PC.objMode2d.TakeFloatFromString(text);
	}

	public float GetValue()
	{
		return value;
	}
}
