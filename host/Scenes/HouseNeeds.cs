using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The pet's needs: each need object with its slider (0..100) and percentage text (the
        /// room's "...procenat" object), and the PlayerManager's links to the character.
        /// </summary>
        static partial void HouseNeeds(SceneKit k)
        {
            var player = k.Add<PlayerManager>(k.Obj("Managers"));
            player.anim = k.Add<Animator>(k.Obj("Character"));
            player.eatCollider = k.Obj("eatCollider");
            // KarakterZvuk: AutoFill gives the mixer asset named like the field.
            var hud = k.Obj("HUD");
            player.play = NeedsMake<PlayNeed>(k, hud, "play", 20);
            player.eat = NeedsMake<EatNeed>(k, hud, "eat", 15);
            player.wc = NeedsMake<WcNeed>(k, hud, "wc", 25);
            player.sleep = NeedsMake<SleepNeed>(k, hud, "sleep", 30);
            player.sleep.sliderbedroomsleep = NeedsSlider(k, k.Obj("BedRoom"), "sliderbedroomsleep");
            // The sleep speed-up button and its panels (ArrangementManager), hidden until the code opens them.
            foreach (var name in new[] { "Speedup", "Speeduppanel", "nomoneyy", "ThanksForWatching", "dugmevideo", "Beloafter" })
                k.Obj(name, k.Obj("Canvas"), false);
        }

        static T NeedsMake<T>(SceneKit k, GameObject hud, string name, float decSpeed) where T : Need, new()
        {
            var need = k.Add<T>(k.Obj(name + "Need", hud));
            need.DecSpeed = decSpeed;
            need.slid = NeedsSlider(k, hud, name + "slider");
            // Only sleep's shows at load, as the bedroom has it (House.cs).
            need.procenat = k.Add<Text>(k.Obj(name + "procenat", hud, name == "sleep"));
            return need;
        }

        static Slider NeedsSlider(SceneKit k, GameObject parent, string name)
        {
            var slider = k.Add<Slider>(k.Obj(name, parent));
            slider.maxValue = 100;
            return slider;
        }
    }
}
