/*
 * Text entry field on an NGUI label, bound to one of two UserData records chosen by
 * AppStatus.FirstUserInput. Selecting it opens the mobile keyboard or draws a caret on desktop.
 * Update copies keyboard text into mText, UpdateLabel truncates it and calls AutoCorrect, which
 * writes valid text into the active record or puts back a placeholder. LateUpdate tints the label
 * per user and reloads mText from the other record when the active user flips. isNumeric switches
 * the field between name and date handling.
 */
using UnityEngine;

[System.Serializable]
public class AutoCorrectInput : MonoBehaviour 
{
	
	#region PUBLIC VARS

	public UILabel label;
	public int maxChars;
	/// <summary>
	/// Appended to the label while selected, which is why the text getter returns mText instead of
	/// the caret-bearing label text.
	/// </summary>
	public string caratChar = "_";
	
	public UserData firstUserData;
	public UserData secondUserData;
	
	public bool isNumeric;
	[System.NonSerialized]
	static public string TypeName = "Name and surname";
	[System.NonSerialized]
	static public string TypeDate = "*Datum narození";
	
	#endregion
	
	/// <summary>
	/// Raw entry without the caret; the label shows this plus caratChar while selected.
	/// </summary>
	string mText = string.Empty;
	
	iPhoneKeyboard mKeyboard;
	
	public string text 
	{
		get { return selected ? mText :  (label != null ? label.text : string.Empty); }
		set 
		{
    		mText = value;

			if (label != null) 
			{
				label.supportEncoding = false;
				label.text = selected ? value + caratChar : value;
				label.showLastPasswordChar = selected;
			}
		}
	}

	public bool selected 
	{
		get { return (UICamera.selectedObject == gameObject); }
		set 
		{
			if (!value && UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
			else if (value) UICamera.selectedObject = gameObject;
		}
	}
	
	public void Awake()
	{
		// Placeholders are static, so every instance's Awake overwrites the same shared strings
		// with the localized ones.
		TypeName = Language.Get("NAME_SURNAME");
		TypeDate = Language.Get("DATE_OF_BIRTH");

		if (label == null) label = GetComponentInChildren(typeof(UILabel)) as UILabel;

		if (label != null)
		{
			label.supportEncoding = false;
			label.multiLine = false;
		}
	}
	public void OnSelect(bool isSelected)
	{
		if (label != null && enabled && gameObject.active)
		{
			if (isSelected)
			{
				// mText may be the placeholder here; resetOnSelected clears it on desktop, and on
				// mobile the keyboard opens with it.
				mText = label.text;

				if (Application.platform == RuntimePlatform.IPhonePlayer ||
					Application.platform == RuntimePlatform.Android)
				{
					mKeyboard = iPhoneKeyboard.Open (mText);
				}
				else
				{
					resetOnSelected();
					label.text = mText + caratChar;
					label.showLastPasswordChar = isSelected;
				}
			}
			else if (mKeyboard != null)
			{
				// Only hides the keyboard; mKeyboard stays set, so Update keeps reading it until
				// done.
				mKeyboard.active = false;
			}
			else 
			{
				resetOnSelected();

				label.text = mText;
				label.showLastPasswordChar = isSelected;
			}
		}
	}

	/// <summary>
	/// Clears a showing placeholder so typing starts empty, e.g. a name field holding TypeName
	/// becomes "".
	/// </summary>
	protected void resetOnSelected()
	{
		if(isNumeric) 
		{
			if(mText == TypeDate) mText = string.Empty;
		}
		else
		{
			if(mText == TypeName) mText = string.Empty;
		}
		
		if(label != null) label.text = mText;
	}
	
	public void OnPress(bool value)
	{
		if (value) resetOnSelected();
	}
	
	public void Update()
	{
		if (mKeyboard != null)
		{
			mText = mKeyboard.text;
			UpdateLabel();
			if (mKeyboard.done)
			{
				mKeyboard = null;
				gameObject.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
				selected = false;
			}
		}
	}
	public void UpdateLabel()
	{
		// A maxChars of 0 or below means no limit; with maxChars 10, a 12-character entry keeps
		// its first 10.
		if(maxChars > 0 && mText.Length > maxChars) mText = mText.Substring(0, maxChars);

		AutoCorrect();

		label.text = selected ? mText + caratChar : mText;
		label.showLastPasswordChar = selected;
	}
	
	bool fieldChanged;
	bool lastUserDataInput;
	
	public void LateUpdate()
	{
		UserData data = null;
		
		if(AppStatus.FirstUserInput)
		{
			data = firstUserData;
			if(label != null) label.color = new Color(0.0f, 0.44f, 1.0f, 0.5f);
		}
		else
		{		
			data = secondUserData;
			if(label != null) label.color = new Color(0.74f, 0.01f, 0.55f, 0.5f);
		}

		// lastUserDataInput starts false, so the first LateUpdate with FirstUserInput true also
		// loads firstUserData.
		if(lastUserDataInput != AppStatus.FirstUserInput)
		{
			fieldChanged = true;
			lastUserDataInput = AppStatus.FirstUserInput;
		}
		
		if (fieldChanged)
		{
			if(isNumeric) mText = data.userDate;
			else 		  mText = data.userName;
			UpdateLabel();
			fieldChanged = false;
		}
	}

	bool _correct = false;

	/// <summary>
	/// Empty unselected text becomes the placeholder; selected empty text stays empty so only the
	/// caret shows.
	/// </summary>
	public void AutoCorrect()
	{
		UserData data = null;
		
		if(AppStatus.FirstUserInput) data = firstUserData;
		else 						 data = secondUserData;

		if(label == null || data == null) return;

		if(isNumeric)
		{	
			if(mText != TypeDate)
			{				
				if(mText == string.Empty)
				{	 
					if(!selected) mText = TypeDate;
				}
				else
				{
					// Date text is filtered before storing, e.g. "12.ab 3" is stored as "12. 3".
					mText = FilterString(mText);
					data.userDate = mText;
				}
			}
		}
		else
		{	
			if(mText == TypeName)
			{
				_correct = false;
			} 
			else
			{
				if(mText == string.Empty)
				{ 
					if(!selected) mText = TypeName;
					_correct = false;
				}
				else
				{
					data.userName = mText;
					// Only the name branch sets _correct; the numeric branch leaves it false.
					_correct = true;
				}
			}
		}
	}
	
	public bool correct 
	{
		get { 

			return _correct;
			}
	}
	
	/// <summary>
	/// Keeps only digits, underscore, period and space; null or empty input returns an empty
	/// string.
	/// </summary>
	private string FilterString(string value)
	{
		if(value == null) return string.Empty;
		if(value.Length == 0) return string.Empty;
	
		string result = string.Empty;
		for(int n = 0; n < value.Length; n++)
		{
			switch(value[n].ToString().ToLower())
			{
				case "0": result += "0"; break;
				case "1": result += "1"; break;
				case "2": result += "2"; break;
				case "3": result += "3"; break;
				case "4": result += "4"; break;
				case "5": result += "5"; break;
				case "6": result += "6"; break;
				case "7": result += "7"; break;
				case "8": result += "8"; break;
				case "9": result += "9"; break;
				case "_": result += "_"; break;
				case ".": result += "."; break;
				case " ": result += " "; break;
			}
		}
		return result;
	}
}
