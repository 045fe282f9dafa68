/*
 * Each LateUpdate normalizes the label text and copies it into the active UserData record, setting
 * _correct. When the active user flips, the label is reloaded from that user's record first. A
 * placeholder label writes an empty string into the record and counts as not correct. Unlike
 * AutoCorrectInput there is no editing or keyboard.
 */
using UnityEngine;

[System.Serializable]
public class AutoCorrectLabel : MonoBehaviour 
{
	public UserData firstUserData;
	public UserData secondUserData;
	
	public UILabel label;
	
	public bool isNumeric;
	[System.NonSerialized]
	static public string TypeName = "Jméno,Příjmení";
	[System.NonSerialized]
	static public string TypeDate = "Datum Narození";
	
	string oldName;
	string oldDate;
	
	bool _correct = false;
	
	bool fieldChanged;
	bool lastUserDataInput;


	public void LateUpdate()
	{
		UserData data = null;
		
		if(AppStatus.FirstUserInput) data = firstUserData;
		else data = secondUserData;
		
		// lastUserDataInput starts false, so the first frame with FirstUserInput true loads from
		// firstUserData.
		if(lastUserDataInput != AppStatus.FirstUserInput) 
		{
			fieldChanged = true;
			lastUserDataInput = AppStatus.FirstUserInput;
		}
		
		if(label == null || data == null) return;

		if(isNumeric)
		{
			if(fieldChanged)
			{
				label.text = data.userDate;
				fieldChanged = false;
			}
			
			// The placeholder is skipped so FilterString does not strip it into a different
			// string.
			if(label.text != TypeDate)label.text = FilterString(label.text);
			
			if(label.text == string.Empty)
			{
				label.text = TypeDate;
				_correct = false;
			}
			
			if(label.text != TypeDate)
			{
				data.userDate = label.text;
				_correct = true;
			}
			else
			{
				// Storing "" lets SubmitPaper's empty-name check treat the placeholder as no
				// entry.
				data.userDate = string.Empty;
				_correct = false;
			}
		}
		else
		{
			if(fieldChanged)
			{
				label.text = data.userName;
				fieldChanged = false;
			}
			
			if(label.text == string.Empty) label.text = TypeName;
			
			if(label.text != TypeName)
			{
				data.userName = label.text;
				_correct = true;
			}
			else
			{
				data.userName = string.Empty;
				_correct = false;
			}
		}
	}
	
	public bool correct 
	{
		get { return _correct; }
	}
	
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
