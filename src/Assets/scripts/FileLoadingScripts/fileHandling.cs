/*
 * Reads, writes, checks and renumbers level save files named CL0.snake, CL1.snake and so on in a
 * relative Resources folder. A level is a fixed-layout string: 145 characters of grid and
 * settings, then a name of up to 20 characters. fileIsValid guards both writers and both loaders,
 * so invalid text is not written and loads return an empty string instead. Counting, creating and
 * deleting all scan upward from a start number until the first missing file, and deleting shifts
 * later files down to keep the numbers contiguous.
 */
using UnityEngine;

public class fileHandling : MonoBehaviour {
	
	/// <summary>
	/// Layout checked in order: 125 grid letters, single digits at 125 to 129, a three-character
	/// number at 130, digits at 133 and 134, then five two-character numbers from 135 to 144.
	/// Characters from 145 on are the name and are not checked.
	/// </summary>
	public bool fileIsValid(string fileString) // Determines whether level data has the correct length, syntax, and values to be valid
	{
		if(fileString == string.Empty)
		{
			return false;
		}

		// Accepts lengths 145 to 165, the 145 fixed characters plus a name of 0 to 20 characters.
		if(fileString.Length > 165)
		{
			return false;
		}
		
		if(fileString.Length < 145)
		{
			return false;
		}
		
		// Each grid character must be an uppercase letter from A to L, so lowercase letters fail.
		for(int i = 0; i < 125; i++)
		{
			string check = fileString.Substring(i,1);
			if(check != "A" && check != "B" && check != "C" && check != "D" && check != "E" && check != "F" && check != "G" && check != "H" && check != "I" && check != "J" && check != "K" && check != "L")
			{
				return false;
			}
		}	
		
		string trialString = fileString.Substring(125,1);
		if(trialString != "0" && trialString != "1")
		{
			return false;
		}
		
		trialString = fileString.Substring(126,1);
		if(trialString != "0" && trialString != "1" && trialString != "2" && trialString != "3" && trialString != "4")
		{
			return false;
		}
		
		trialString = fileString.Substring(127,1);
		if(trialString != "0" && trialString != "1")
		{
			return false;
		}
		
		trialString = fileString.Substring(128,1);
		if(trialString != "0" && trialString != "1")
		{
			return false;
		}
		
		trialString = fileString.Substring(129,1);
		if(trialString != "0" && trialString != "1" && trialString != "2")
		{
			return false;
		}
		
		trialString = fileString.Substring(130,3);
		try 
		{ 
    		// Direct conversion throws OverflowException 
    		//if value is outside int range. 
    		int testValue = System.Convert.ToInt32(trialString); 
		} 
		catch (System.OverflowException) 
		{ 
    		return false;
		} 
		catch (System.FormatException) 
		{
    		return false;
		} 
		
		// Parsing again is safe because the try block has already shown the text converts. For
		// example, "360" passes and "361" fails.
		if(System.Convert.ToInt32(trialString) > 360)
		{
			return false;
		}
		
		trialString = fileString.Substring(133,1);
		if(trialString != "0" && trialString != "1")
		{
			return false;
		}
		
		trialString = fileString.Substring(134,1);
		if(trialString != "0" && trialString != "1" && trialString != "2" && trialString != "3" && trialString != "4" && trialString != "5")
		{
			return false;
		}
		
		
		// These five fields only have to parse as integers. The "-1" written by stringDataAdjusted
		// parses, so adjusted files still validate when loaded.
		trialString = fileString.Substring(135,2);
		try 
		{ 
    		// Direct conversion throws OverflowException 
    		//if value is outside int range. 
    		int testValue = System.Convert.ToInt32(trialString); 
		} 
		catch (System.OverflowException) 
		{ 
    		return false;
		} 
		catch (System.FormatException) 
		{
    		return false;
		} 
		
		trialString = fileString.Substring(137,2);
		try 
		{ 
    		// Direct conversion throws OverflowException 
    		//if value is outside int range. 
    		int testValue = System.Convert.ToInt32(trialString); 
		} 
		catch (System.OverflowException) 
		{ 
    		return false;
		} 
		catch (System.FormatException) 
		{
    		return false;
		} 
		
		trialString = fileString.Substring(139,2);
		try 
		{ 
    		// Direct conversion throws OverflowException 
    		//if value is outside int range. 
    		int testValue = System.Convert.ToInt32(trialString); 
		} 
		catch (System.OverflowException) 
		{ 
    		return false;
		} 
		catch (System.FormatException) 
		{
    		return false;
		} 
		
		trialString = fileString.Substring(141,2);
		try 
		{ 
    		// Direct conversion throws OverflowException 
    		//if value is outside int range. 
    		int testValue = System.Convert.ToInt32(trialString); 
		} 
		catch (System.OverflowException) 
		{ 
    		return false;
		} 
		catch (System.FormatException) 
		{
    		return false;
		} 
		
		trialString = fileString.Substring(143,2);
		try 
		{ 
    		// Direct conversion throws OverflowException 
    		//if value is outside int range. 
    		int testValue = System.Convert.ToInt32(trialString); 
		} 
		catch (System.OverflowException) 
		{ 
    		return false;
		} 
		catch (System.FormatException) 
		{
    		return false;
		} 
		
		return true;
	}
	
	public void newSaveFile(string fileString) // Creates a new file and copies level data into it
	{
		if(fileIsValid(fileString))
		{
			int safeMax = 0;
			int numFiles = 0;
			
			// Picks the lowest unused number. With CL0 and CL1 present, the scan stops at 2 and
			// CL2.snake is written. The scan gives up after 1000 probes.
			while(System.IO.File.Exists("Resources/CL" + (numFiles).ToString() + ".snake") && safeMax < 1000)
			{
				numFiles++;
				safeMax++;
			}
			
			System.IO.StreamWriter writer = new System.IO.StreamWriter("Resources/CL" + (numFiles).ToString() + ".snake");
			// The "00" to "-1" adjusted string is what reaches disk, not the raw input.
			writer.Write(stringDataAdjusted(fileString));
			writer.Close();
		}
	}
	
	public string loadSaveFileNum(int fileNum) // Loads level data from the file
	{
		// Returns the text only if the file exists and validates; otherwise it returns the empty
		// string, which loadManager treats as a file to skip.
		if(System.IO.File.Exists("Resources/CL" + (fileNum).ToString() + ".snake"))
		{
			string allFileText = System.IO.File.ReadAllText("Resources/CL" + (fileNum).ToString() + ".snake");
			if(fileIsValid(allFileText))
			{
				return allFileText;
			}
		}
		return string.Empty;
	}
	
	public string loadSaveFileName(string fileName) // Loads level data from the file
	{
		// Unlike the numbered loader, this path is used exactly as given rather than built from
		// Resources/CL.
		if(System.IO.File.Exists(fileName))
		{
			string allFileText = System.IO.File.ReadAllText(fileName);
			if(fileIsValid(allFileText))
			{
				return allFileText;
			}
		}
		return string.Empty;
	}
	
	public void deleteSaveFile(int fileNum) // Removes file and higher-number files to preserve filecount
	{
		
		if(System.IO.File.Exists("Resources/CL" + (fileNum).ToString() + ".snake"))
		{
			int safeMax = 0;
			int numFiles = fileNum;
			
			// Finds the end of the contiguous run starting at fileNum. Example: CL0 to CL3 exist
			// and fileNum is 1; the loop stops at 4, CL1 is deleted, then CL2 moves to CL1 and CL3
			// to CL2.
			while(System.IO.File.Exists("Resources/CL" + (numFiles).ToString() + ".snake") && safeMax < 1000)
			{
				numFiles++;
				safeMax++;
			}
			System.IO.File.Delete("Resources/CL" + (fileNum).ToString() + ".snake");
			
			// The moves go in ascending order so each destination has just been freed, because
			// File.Move throws if the destination exists.
			for(int i = fileNum + 1; i < numFiles; i++)
			{
				if(System.IO.File.Exists("Resources/CL" + (i).ToString() + ".snake"))
				{
					System.IO.File.Move("Resources/CL" + (i).ToString() + ".snake","Resources/CL" + (i-1).ToString() + ".snake");
				}
			}
		}
	}
	
	public void overwriteSaveFile(int fileNum, string newFileString) // Changes contents of the file
	{
		if(fileIsValid(newFileString))
		{
			// Writes at the given number whether or not that file exists; StreamWriter replaces
			// any existing contents.
			System.IO.StreamWriter writer = new System.IO.StreamWriter("Resources/CL" + (fileNum).ToString() + ".snake");
			writer.Write(stringDataAdjusted(newFileString));
			writer.Close();
		}
	}
	
	public int findNumSaves() // Finds the number of save files
	{
		int safeMax = 0;
		int numFiles = 0;
			
		// Counts from CL0 up to the first missing number, so a gap hides every file after it. The
		// count stops at 1000.
		while(System.IO.File.Exists("Resources/CL" + (numFiles).ToString() + ".snake") && safeMax < 1000)
		{
			numFiles++;
			safeMax++;
		}
		return numFiles;
	}
	
	public string stringDataAdjusted(string data) // Fixes a bug with -1 values in user-created levels by saving them as "-1"
	{
		string newData = data;
		// Each two-character field at 135, 137, 139, 141 and 143 that reads "00" becomes "-1". The
		// lengths match, so later offsets don't move: fields 05 00 12 00 03 become 05 -1 12 -1 03.
		// The string needs at least 145 characters, which both writers ensure by validating first.
		if(data.Substring(135,2) == "00")
		{
			newData = newData.Substring(0,135) + "-1" + newData.Substring(137);
		}
		if(data.Substring(137,2) == "00")
		{
			newData = newData.Substring(0,137) + "-1" + newData.Substring(139);
		}
		if(data.Substring(139,2) == "00")
		{
			newData = newData.Substring(0,139) + "-1" + newData.Substring(141);
		}
		if(data.Substring(141,2) == "00")
		{
			newData = newData.Substring(0,141) + "-1" + newData.Substring(143);
		}
		if(data.Substring(143,2) == "00")
		{
			newData = newData.Substring(0,143) + "-1" + newData.Substring(145);
		}
		return newData;
	}
}
