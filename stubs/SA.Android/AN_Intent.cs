// Stand-in for the SA.Android plug-in: an Android intent (action and data URI).
namespace SA.Android.Content
{
    public class AN_Intent
    {
        public const string ACTION_VIEW = "android.intent.action.VIEW";

        readonly string action;
        readonly System.Uri uri;

        public AN_Intent(string action, System.Uri uri)
        {
            this.action = action;
            this.uri = uri;
        }

        public override string ToString() => action + " " + uri?.OriginalString;
    }
}
