// Stand-in for the phone's rate dialog (MobileNativeRateUs). No phone here: Start prints the dialog,
// and the person's answer, typed into the start, completes it through OnComplete.
using System;

public class MobileNativeRateUs
{
	/// <summary>The dialog on screen, until it is answered.</summary>
	public static MobileNativeRateUs shown;

	public event Action<MNDialogResult> OnComplete;

	readonly string title, message, yes, later, no;

	public MobileNativeRateUs(string title, string message, string yes, string later, string no)
	{
		this.title = title;
		this.message = message;
		this.yes = yes;
		this.later = later;
		this.no = no;
	}

	public void SetAppleId(string appleId)
	{
	}

	public void SetAndroidAppUrl(string url)
	{
	}

	public void Start()
	{
		shown = this;
		Console.WriteLine("[dialog] " + title + ": " + message + " [" + yes + "] [" + later + "] [" + no + "]");
	}

	/// <summary>The person presses RATED, REMIND or DECLINED.</summary>
	public void Answer(MNDialogResult result)
	{
		shown = null;
		OnComplete?.Invoke(result);
	}
}
