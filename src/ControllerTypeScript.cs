/*
 * Builds the button labels shown in on-screen prompts and returns them by button. Start sets the
 * layout to PC and calls SetControllerStrings, which fills one label per button and then builds
 * the up-attack label from the remapping and item-use settings saved in PlayerPrefs. GetTxt only
 * reads those fields, so it returns null until SetControllerStrings has run, and the labels do not
 * follow later changes to the saved settings until it is called again.
 */
using System;
using System.Linq;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class ControllerTypeScript : MonoBehaviour
{
	cType controllerType;
	string controlString_Select;
	string controlString_Start;
	string controlString_A;
	string controlString_B;
	string controlString_X;
	string controlString_Y;
	string controlString_LT;
	string controlString_LB;
	string controlString_RT;
	string controlString_RB;
	string controlString_Up_Attack;
	string itemUseOption;
	
	public virtual  void  Start (){
		controllerType = cType.PC;
		itemUseOption="false";
		SetControllerStrings();
	}
	public virtual  void  SetControllerStrings (){
		// Switch labels swap A with B and X with Y relative to the Xbox layout, so cButton.A shows
		// [B] and cButton.X shows [Y]; a layout other than Switch, XboxOne or PC leaves these
		// labels null.
		if (controllerType ==cType.Switch)
		{
		controlString_Select = "[-]";
		controlString_Start = "[+]";
		controlString_A = "[B]";
		controlString_B = "[A]";
		controlString_X = "[Y]";
		controlString_Y = "[X]";
		controlString_LT = "[ZL]";
		controlString_LB = "[L]";
		controlString_RT = "[ZR]";
		controlString_RB = "[R]";
		}
		if (controllerType ==cType.XboxOne || controllerType ==cType.PC)
		{
		controlString_Select = "[Back]";
		controlString_Start = "[Start]";
		controlString_A = "[A]";
		controlString_B = "[B]";
		controlString_X = "[X]";
		controlString_Y = "[Y]";
		controlString_LT = "[LT]";
		controlString_LB = "[LB]";
		controlString_RT = "[RT]";
		controlString_RB = "[RB]";
		}
				
		
		// This overwrites the value Start assigned; anything other than "true" takes the
		// single-button branch below.
		itemUseOption = PlayerPrefs.GetString("ItemUseOption");	
		
		string tmp=null;
		string tmp2=null;
		
		tmp = string.Empty;
		tmp2 = string.Empty;
			// tmp becomes the face button whose saved mapping is "B" and tmp2 the one mapped to
			// "Y"; the checks run in A, B, X, Y order, so the last match wins.
			if (PlayerPrefs.GetString("PPCMap_A") == "B")
                      tmp = "A";
                if (PlayerPrefs.GetString("PPCMap_B") == "B")
                      tmp = "B";
                if (PlayerPrefs.GetString("PPCMap_X") == "B")
                      tmp = "X";
                if (PlayerPrefs.GetString("PPCMap_Y") == "B")
                      tmp = "Y";
                      
                if (PlayerPrefs.GetString("PPCMap_A") == "Y")
                      tmp2 = "A";
                if (PlayerPrefs.GetString("PPCMap_B") == "Y")
                      tmp2 = "B";
                if (PlayerPrefs.GetString("PPCMap_X") == "Y")
                      tmp2 = "X";
                if (PlayerPrefs.GetString("PPCMap_Y") == "Y")
                      tmp2 = "Y";
			
			
			// With nothing mapped to "B" the prompt falls back to the word ATTACK, but tmp2 has no
			// fallback, so its label becomes "[]".
			if (tmp == string.Empty)
                   tmp = "ATTACK";
                   
       
             // Same swap as the Switch labels; the else-if chains stop a letter from being swapped
             // back.
             if (controllerType ==cType.Switch)
             {
            if (tmp == "X") 
            	tmp = "Y";
            else if (tmp == "Y") 
            	tmp = "X";            	
            else if (tmp == "B")
             	tmp = "A";
            else if (tmp == "A")
             	tmp = "B";
            
           		
             
       		if (tmp2 == "X") 
             	tmp2 = "Y";               	
             else if (tmp2 == "Y") 
             	tmp2 = "X";
            else if (tmp2 == "B")
             	tmp2 = "A";
            else if (tmp2 == "A")
             	tmp2 = "B";
            }
				
			// Example on PC with PPCMap_X = "B" and PPCMap_Y = "Y": enabled gives "[UP + X]  or
			// [Y]", otherwise "[Y]"; on Switch the same settings give "[UP + Y]  or  [X]".
			if (itemUseOption=="true")
			{

				controlString_Up_Attack="[UP + " + tmp+ "]";
			controlString_Up_Attack=controlString_Up_Attack + "  or  [" + tmp2 + "]";
			}else
			{
				
			   	controlString_Up_Attack= "[" + tmp2 +"]";
			}
	}
	
	public virtual string GetTxt (cButton tmp){
		
		string retString = null;
		
		
		if (tmp == cButton.A)
			retString = controlString_A;
		if (tmp == cButton.B)
			retString = controlString_B;
		if (tmp == cButton.X)
			retString = controlString_X;
		if (tmp == cButton.Y)
			retString = controlString_Y;
		
		if (tmp == cButton.Select)
			retString = controlString_Select;
		if (tmp == cButton.Start)
			retString = controlString_Start;
		
		if (tmp == cButton.LT)
			retString = controlString_LT;
		if (tmp == cButton.LB)
			retString = controlString_LB;
		if (tmp == cButton.RT)
			retString = controlString_RT;
		if (tmp == cButton.RB)
			retString = controlString_RB;
		if (tmp == cButton.UP_Attack)
			retString = controlString_Up_Attack;
			
		
		
		return retString;
	}
	
	public virtual  void  Main (){
	}
	
}
