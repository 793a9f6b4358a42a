/*
 * Passes a mail address and subject to the iOS mail composer; other platforms do nothing.
 */
using UnityEngine;

public class MailComposer {

    public static void ComposeNewMail(string _email, string _subject)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            MailComposeriOS.ComposeNewMail(_email, _subject);
        }
    }
	
}
