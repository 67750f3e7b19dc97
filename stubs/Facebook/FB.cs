// Plain stand-in for the Facebook SDK's sign-in and share service: no server is reached. Login logs
// in, Feed answers with the id of a new post. Only a test's own call (CancelNext, FailNext) makes the
// next answer a cancel or an error.
using System;
using System.Collections.Generic;

namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public string Text;
        public string Error;
    }

    public static class FB
    {
        static bool loggedIn;
        static int posts;
        static string nextAnswer;

        public static bool IsLoggedIn { get { return loggedIn; } }

        public static void Init(InitDelegate onInitComplete)
        {
            Console.WriteLine("[facebook] ready");
            // The callback runs inside this call; the Facebook SDK calls it later, once setup is
            // done.
            onInitComplete();
        }

        public static void Login(string scope, FacebookDelegate callback)
        {
            FBResult result = Answer("{\"access_token\":\"stand-in\"}");
            loggedIn = result.Error == null && nextAnswer != "cancel";
            Console.WriteLine("[facebook] login (" + scope + ") " + (loggedIn ? "done" : "not done"));
            nextAnswer = null;
            callback(result);
        }

        public static void Logout()
        {
            loggedIn = false;
            Console.WriteLine("[facebook] logged out");
        }

        public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
        {
            FBResult result = Answer("{\"id\":\"post_" + (posts + 1) + "\"}");
            if (nextAnswer == null)
            {
                posts++;
                Console.WriteLine("[facebook] posted " + linkName + " - " + linkCaption + " (" + link + ")");
            }
            nextAnswer = null;
            callback(result);
        }

        public static void CancelNext()
        {
            nextAnswer = "cancel";
        }

        public static void FailNext()
        {
            nextAnswer = "fail";
        }

        static FBResult Answer(string success)
        {
            if (nextAnswer == "cancel")
            {
                return new FBResult { Text = "{\"cancelled\":true}" };
            }
            if (nextAnswer == "fail")
            {
                return new FBResult { Text = "{\"error\":\"the post was refused\"}", Error = "the post was refused" };
            }
            return new FBResult { Text = success };
        }
    }
}
