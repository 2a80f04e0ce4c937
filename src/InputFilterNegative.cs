/*
 * Same filter as InputFilter but also keeps '-', so '-3.5x' becomes '-3.5'. A minus is kept at any
 * position, as in '1-2'. Text containing " m" is skipped. OnDestroy removes every runtime listener
 * on the field, not just this one's.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFilterNegative : MonoBehaviour
{
	[SerializeField]
	private int index;

	[SerializeField]
	private Text text;

	private InputField _inputField;

	private char[] availableSymbols = new char[13]
	{
		'0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
		'.', ',', '-'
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
