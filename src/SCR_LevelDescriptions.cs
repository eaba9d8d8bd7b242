/*
 * Holds the briefing text and preview picture for each level and hands them out by level number,
 * with entry 0 as the fallback for numbers past the end. Awake fills the thirteen description
 * strings in code, while the pictures come from whatever array is assigned to m_LevelPictures. The
 * level submenu calls GetDescription and GetPicture whenever a level is chosen. Entries 1 to 11
 * describe single locations, and entry 12 holds a closing epilogue.
 */
using UnityEngine;

public class SCR_LevelDescriptions : MonoBehaviour 
{

	/// <summary>
	/// Indexed by level number. Awake replaces it with a fresh 13-entry array, so values set on the
	/// component before Awake do not survive.
	/// </summary>
	public string[] m_descriptions;
	/// <summary>
	/// Indexed like m_descriptions, but not sized or filled here. GetPicture needs at least one
	/// element, because picture 0 is its fallback.
	/// </summary>
	public Texture[] m_LevelPictures;


	void Awake ()
	{
		// Index 0 is the fallback entry, 1 to 11 are level locations and 12 is the epilogue.
		m_descriptions = new string[13];
		m_descriptions[0] = "no description exits \n for this entry";
		
		// Built first as a local and stored in the last slot once the level entries are filled.
		string epilogue;
		epilogue = "Five years ago, three people entered " + 
					"this building, Dr. Hector, General " +
					"Matthew Alexander, and... You. We now " +
					"know that the building materials were used " +
					"for the top secret construction of The Observatory " +
					"for the sole purpose of observing and later kill" +
					"ing Patient Zero. You.";
		
		m_descriptions[1] = "This well hidden Area 17 building served as the " + 
		"primary intake facility to treat victims of the H7 outbreak. " +
		"Following several unexplained disastrous outcomes for vaccinated " +
		"family members, a horrified public pressed for answers. None were " +
		"given. Instead, the facility was permanently closed. ";
		
		m_descriptions[2] = "One of several storage depots that once held huge caches " +
			"of \"Military Grade\"  construction materials used to build highly fortified " +
			"structures. To this day there is no explanation as to what the materials " +
			"were actually used for.";
		
		m_descriptions[3] = "Large quantities of Petroleum, Oils and Lubricants were once " +
			"stored in this specially designed POL building. The huge quantities that were " +
			"stored, consumed and replenished here seems highly unusual, given the low fuel" +
			" demands of this military base.";
		
		m_descriptions[4] = "Called \"The Cellar\" in part because of its deep underground " +
			"location and, in part, as homage to the WWI cellars used to store mustard gas." +
			" Use of chemical weapons was officially banned in 1968. Unofficially, here in  " +
			"The Cellar, that ban has been ignored.";
		
		m_descriptions[5] = "Originally designed to confine soldiers and base personnel " +
			"who had committed minor offences, this lockdown facility held Patient Zero " +
			"until his alleged escape. Here, terminally infected victims were held for " +
			"\"study and education.\"";
		
		m_descriptions[6] = "This reinforced structure was designed to hold small arms," +
			" ammunition and grenades to use against internal security breaches. Area 17" +
			" officers had ready access here to weapons and ammunition in the event of " +
			"mutiny or violent 'subjects' getting out of control.";
		
		m_descriptions[7] = "History's notorious Unit 731, Dachau, The Chamber, Fort Detrick-- " +
			"Human experimentation centers strictly outlawed after WWII, yet nations have " +
			"continued such research under the cloak of secrecy. Only a small handful of" +
			" people know that Area 17's secret Medical Research Clinic exists";
		
		m_descriptions[8] = "WARNING: Toxic, unstable chemicals storage facility. The Repository's" +
			" inventory has never been documented. It's anyone's guess what the highly volatile" +
			" chemicals were used for, or even whether the storage tanks remain full or empty." +
			" A bad shot may be the wrong way to find out. ";
		
		m_descriptions[9] = "Deep underground, the Area 17 Bunker is known to few. CP73 was " +
			"constructed to protect researchers and scientists from internal attacks should situations" +
			" suddenly get out of hand. This facility is heavily fortified to survive the worst of Zombie" +
			" attacks.";
		
		m_descriptions[10] = "Nanotechnologies can have dangerous applications. Self-replicating " +
			"\"grey goo\" nanobots under powerful quantum computer control pose apocalyptic threat." +
			" Wary of destroying the biosphere, Area 17 scientists used this subterranean " +
			"structure for their dangerous nanotech experiments.";
		
		m_descriptions[11] = "Under cover of darkness, huge containers went in and out of this " +
			"shipping facility. For reasons currently unknown, heavy metal containers were the" +
			" method of choice for distributing the virus worldwide.";
		
		// Level 12 therefore shows the epilogue rather than a location description.
		m_descriptions[12] = epilogue;
	}
	
	/// <summary>
	/// Any number at or past the array length gets entry 0. For example, 13 or 40 both return the
	/// fallback text.
	/// </summary>
	public string GetDescription(int levelNumber)
	{
		if(levelNumber >= m_descriptions.Length) return m_descriptions[0];
		return m_descriptions[levelNumber];
	}
	/// <summary>
	/// Out-of-range numbers on either side, such as -1 or anything at or beyond the picture count,
	/// return picture 0.
	/// </summary>
	public Texture GetPicture(int levelNumber)
	{
		if(levelNumber < 0 || levelNumber >= m_LevelPictures.Length) return m_LevelPictures[0];
		return m_LevelPictures[levelNumber];
	}
}
