// Stand-in for the Unity engine's UnityEngine.UI graphics: nothing is drawn; what a player would see
// change (a sprite, a text, an image shown or hidden, a fade asked for) is printed, a line each.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        string fade;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => Fade("alpha " + alpha, duration);

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => Fade(targetColor.ToString(), duration);

        /// <summary>Printed once per change of what is asked.</summary>
        void Fade(string target, float duration)
        {
            var asked = target + " over " + duration + " s";
            if (asked == fade) return;
            fade = asked;
            Engine.Log(gameObject.name + " fades to " + asked);
        }
    }

    public class Image : Graphic
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                if (value != shown) Engine.Log(gameObject.name + " shows sprite " + value?.name);
                shown = value;
            }
        }

        public override bool enabled
        {
            get => base.enabled;
            set
            {
                if (value != base.enabled) Engine.Log(gameObject.name + (value ? " shown" : " hidden"));
                base.enabled = value;
            }
        }
    }

    public class Text : Graphic
    {
        string shown;

        public string text
        {
            get => shown;
            set
            {
                if (value != shown) Engine.Log(gameObject.name + " reads " + value);
                shown = value;
            }
        }
    }
}
