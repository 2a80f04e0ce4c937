/*
 * Strips an InputField's text down to digits, '.' and ',' on every change, so '12a,5' becomes
 * '12,5'. Text containing " m" is left as it is, so unit-suffixed values survive. OnDestroy
 * removes every runtime listener on the field, including other components' listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFilter : MonoBehaviour
{
	[SerializeField]
	private int index;

	private InputField _inputField;

	private char[] availableSymbols = new char[12]
	{
		'0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
		'.', ','
	};

	private void Awake()
	{
		_inputField = GetComponent<InputField>();
		_inputField.onValueChanged.AddListener(delegate
		{
			CheckTheInputField();
		});
	}

	public void CheckTheInputField()
	{
		if (!_inputField || _inputField.text.Contains(" m") || _inputField.text.Contains(" m²"))
		{
			return;
		}
		string filtered = "";
		foreach (char c in _inputField.text)
		{
			if (Check_IfTheSymbolIsAvailable(c))
			{
				filtered += c.ToString();
			}
		}
		_inputField.text = filtered;
	}

	private bool Check_IfTheSymbolIsAvailable(char _symbol)
	{
		foreach (char c in availableSymbols)
		{
			if (_symbol == c)
			{
				return true;
			}
		}
		return false;
	}

	private void OnDestroy()
	{
		_inputField.onValueChanged.RemoveAllListeners();
	}
}
