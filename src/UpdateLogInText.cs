/*
 * Mirrors Unity log messages into a UI Text while the component is enabled, appending each on its
 * own line and trimming the oldest characters so the text stays at most 5000 long. A flag, flipped
 * by PauseLog or ResumeLog, makes incoming messages be dropped.
 */
using UnityEngine;
using UnityEngine.UI;


public class UpdateLogInText : MonoBehaviour {

	public Text textBox;
	public string output = string.Empty;
	public string stack = string.Empty;
	private bool logging = true;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable()
	{
		Application.logMessageReceived += HandleLog;

	}
	
	void OnDisable()
	{
		Application.logMessageReceived -= HandleLog;
	}


	void HandleLog(string logString, string stackTrace, LogType type)
	{
		if (!logging)
			return;

		output = logString;
		stack = stackTrace;

		textBox.text += output + "\n";

		// Trims right after each append, so the box never stays over the limit.
		SendMessage ("clearFromTop");
	}

	void clearFromTop ()
	{
		if (textBox.text.Length > 5000) 
		{
			// For example, 5120 characters loses its first 120, keeping the newest 5000.
			int toRemove = textBox.text.Length - 5000;
			textBox.text = textBox.text.Remove(0,toRemove);
		}
		
	}



	public void clearAllLog()
	{
		textBox.text = string.Empty;
	}


	public void PauseLog(Text txt)
	{
		logging = !logging;

		// The button label names the action that the next toggle performs.
		if (logging)
			txt.text = "Pause";
		else
			txt.text = "Resume";


	}

	public void ResumeLog()
	{
		logging = !logging;
	}

	public void HideLogger()
	{
	}
	public void ShowLogger(){
	}

	public void LogSomehtig(string log){
		Debug.Log(log);
	}
}
