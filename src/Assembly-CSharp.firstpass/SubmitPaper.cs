/*
 * Handles the submit step for both users. With an empty name the paper shakes. A first user with a
 * name hands input to the second user and flips the paper. A second user with a name computes
 * LoveResult, opens the box and hands input back to the first user.
 */
using UnityEngine;

[System.Serializable]
public class SubmitPaper : MonoBehaviour {
	
	public GameObject openBox;
	
	UserData userData;
	
	public void OnClick()
	{
		Debug.Log ("Click");
		
		if(openBox != null)
		{
			Animation anim = openBox.animation;
			
			if(anim != null)
			{
				if(AppStatus.FirstUserInput)    
				{
					userData = AppStatus.FirstUserData;
					
					if(userData != null)
					{
						// An empty name is what AutoCorrectLabel stores for a placeholder.
						if(userData.userName == string.Empty) anim.Play("PaperShake");
						else {
							AppStatus.FirstUserInput = false;
							anim.Play("PaperFlip");
						}
					}
				}
				
				else
				{
					userData = AppStatus.SecondUserData;
					
					if(userData != null)
					{
						if(userData.userName == string.Empty) anim.Play("PaperShake");
						else {
							// Computed before FirstUserInput is reset, from both records' names
							// and dates.
							getLoveResult();
							anim.Play("BoxOpen");
							AppStatus.FirstUserInput = true;
							userData = AppStatus.FirstUserData;
						}
					}
				}
			}
		}
	}
	
	public void getLoveResult()
	{
		if(AppStatus.FirstUserData == null || AppStatus.SecondUserData == null) return;
		AppStatus.LoveResult = ChineseNumbers.GetEUCompatibility(AppStatus.FirstUserData.userName, AppStatus.SecondUserData.userName, AppStatus.FirstUserData.userDate, AppStatus.SecondUserData.userDate);
	}
}
