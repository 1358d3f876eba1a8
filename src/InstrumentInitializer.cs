/*
 * Builds the instrument list from a bundled text resource and passes it, with a page number, to
 * the CreateScrollInstruments component on the ScrollView object. Start shows page 0.
 * InstrumentMenuButtonHandler calls Initialize again with other pages, which rebuilds the list and
 * rewinds the scroll.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;

public class InstrumentInitializer : MonoBehaviour 
{

	private List<InstrumentsModel> instruments;

	private CreateScrollInstruments creator;
	
	
	// Use this for initialization
	void Start () 
	{
		Initialize();
	}
	
	public void Initialize(int part = 0)
	{
		creator = GameObject.Find("ScrollView").GetComponent<CreateScrollInstruments>();
		
		ScrollRect scroll = GameObject.Find("ScrollView").GetComponent<ScrollRect>();

		creator.FillButtonList (getAllInstrumentModels (), scroll, part);

		// A value of 0 scrolls back to the left edge for each newly filled page.
		scroll.horizontalNormalizedPosition = 0;
	}
	
	
	public Dictionary<int, InstrumentsModel> getAllInstrumentModels ()
	{
		var txt = Resources.Load("GM Bank/gm.txt") as TextAsset; 
		var text = System.Text.Encoding.ASCII.GetString(txt.bytes);
		
		var instrumentLines  = text.Split('\n');
		var instrumentList = new Dictionary<int, InstrumentsModel>();
		
		// Starts at 1 to skip the first line, and the line index becomes the dictionary key, so
		// keys run 1..lineCount-1.
		for (int i = 1; i < instrumentLines.Length; i++)
		{
			string [] instrumentSplit = instrumentLines[i].Split('/');
			
			InstrumentsModel instrument = new InstrumentsModel();
			
			// For a line such as "Name/x/5", the name is "Name" and the id is 5; a line with fewer
			// than three fields, or a non-numeric third field, throws.
			instrument.id = int.Parse (instrumentSplit[2]);
			instrument.name = instrumentSplit[0];
			
			instrumentList.Add (i, instrument);
		}
		
		return instrumentList;
	}
}
