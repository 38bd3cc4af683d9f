/*
 * Bridges the game to the Kongregate site through browser JavaScript calls. LoadUpKongregateAPI
 * asks the page's Unity support script to initialise, once per session, and the page then calls
 * back into OnKongregateAPILoaded on the object named KongregateAPIFunctions. The callback
 * connects services and stores id, name and token, then prompts a sign-in if the user is still a
 * guest. The login listener that forceGuestToLogin registers sends a "|"-joined record to
 * OnKongregateUserSignedIn, which replaces the stored identity. submitScore forwards a stat name
 * and value to the site.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

#pragma warning disable 109

[Serializable]
public class KongregateAPI : MonoBehaviour
{
    public bool isKongregate;

    public int userId;

    public string username;

    public string gameAuthToken;

    public KongregateAPI()
    {
        // Guest is both the default and the sentinel value that isUserGuest tests, so a user
        // counts as a guest until the page reports a name.
        username = "Guest";
        gameAuthToken = string.Empty;
    }

    public virtual bool isUserGuest()
    {
        // Besides answering, this opens the sign-in box for guests, so calling it has a visible
        // side effect.
        if (username == "Guest")
        {
            forceGuestToLogin();
            return true;
        }
        else
        {
            return false;
        }
    }

    public virtual void LoadUpKongregateAPI()
    {
        // Both flags live on the RememberScript object, which persists across scenes.
        // Initialisation is skipped when it has already happened or when the player is coming back
        // to the main menu.
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "kongregateHasLoaded"), false) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "returningToMainMenu"), false))
        {
            print("IM LOADIN KONGREGATE STUFF");
            // The typeof guard keeps this a no-op outside the Kongregate page. The two names
            // passed are the receiving object and method for the page's callback.
            Application.ExternalEval(RuntimeServices.op_Addition(RuntimeServices.op_Addition("if(typeof(kongregateUnitySupport) != 'undefined'){", " kongregateUnitySupport.initAPI('KongregateAPIFunctions', 'OnKongregateAPILoaded');  "), "};"));
            // Setting the flag after the eval makes later calls skip the block, even when the
            // guard found no support script.
            RuntimeServices.SetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "kongregateHasLoaded", true);
        }
    }

    public virtual void OnKongregateAPILoaded(object userInfoString)
    {
        Application.ExternalCall("kongregate.services.connect");
        isKongregate = true;
        // The record arrives as id|name|token. "42|player|abc" gives userId 42, username "player"
        // and gameAuthToken "abc". Fields are taken by position, so the order must match what the
        // page sends.
        object userInfo = UnityRuntimeServices.Invoke(userInfoString, "Split", new object[] { "|"[0] }, typeof(MonoBehaviour));
        userId = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] { RuntimeServices.GetSlice(userInfo, string.Empty, new object[] { 0 }) }, typeof(MonoBehaviour)));
        username = (string)RuntimeServices.Coerce(RuntimeServices.GetSlice(userInfo, string.Empty, new object[] { 1 }), typeof(string));
        gameAuthToken = (string)RuntimeServices.Coerce(RuntimeServices.GetSlice(userInfo, string.Empty, new object[] { 2 }), typeof(string));
        isUserGuest();
    }

    public virtual void OnKongregateUserSignedIn(object userInfoString)
    {
        // Parses the same three-field record that the listener in forceGuestToLogin builds, but
        // does not reconnect or prompt again.
        object userInfo = UnityRuntimeServices.Invoke(userInfoString, "Split", new object[] { "|"[0] }, typeof(MonoBehaviour));
        userId = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] { RuntimeServices.GetSlice(userInfo, string.Empty, new object[] { 0 }) }, typeof(MonoBehaviour)));
        username = (string)RuntimeServices.Coerce(RuntimeServices.GetSlice(userInfo, string.Empty, new object[] { 1 }), typeof(string));
        gameAuthToken = (string)RuntimeServices.Coerce(RuntimeServices.GetSlice(userInfo, string.Empty, new object[] { 2 }), typeof(string));
    }

    public virtual void forceGuestToLogin()
    {
        //This line displays a log-in box if the user is not logged in.
        Application.ExternalCall("kongregate.services.showSignInBox");
        // The listener joins id, username and token with "|" in the order the parsers above
        // expect, and sends them to OnKongregateUserSignedIn on KongregateAPIFunctions.
        Application.ExternalEval(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("kongregate.services.addEventListener('login', function(){", "   var services = kongregate.services;"), "   var params=[services.getUserId(), services.getUsername(), services.getGameAuthToken()].join('|');"), "   kongregateUnitySupport.getUnityObject().SendMessage('KongregateAPIFunctions', 'OnKongregateUserSignedIn', params);"), "});"));
    }

    public virtual void submitScore(object nameOfScore, object Value)
    {
        Application.ExternalCall("kongregate.stats.submit", nameOfScore, Value);
    }

    public virtual void Main()
    {

    }
}
