using UnityEngine;

namespace Host
{
    /// <summary>
    /// The scenes of the build settings, made in code as the Unity scenes hold them.
    /// </summary>
    public static partial class Scenes
    {
        public static void Build(int index)
        {
            var k = new SceneKit();
            switch (index)
            {
                case 0:
                    k.Add<Loading>(k.Obj("Loading"));
                    break;
                case 1:
                    House(k);
                    return;
                case 3:
                    NumberShooter(k);
                    break;
                case 5:
                    TowerJump(k);
                    break;
                case 6:
                    WhackAMole(k);
                    break;
                default:
                    // 2, 4, 7: colour game, drop box, make-up; none of their code is here.
                    k.Add<Loading1>(k.Obj("Loading1"));
                    break;
            }
            k.AutoFill();
        }

        static partial void HouseNeeds(SceneKit k);
        static partial void HouseItems(SceneKit k);
        static partial void HouseFood(SceneKit k);
        static partial void HouseTalk(SceneKit k);
        static partial void HouseBath(SceneKit k);
        static partial void TowerJump(SceneKit k);
        static partial void WhackAMole(SceneKit k);
        static partial void NumberShooter(SceneKit k);
    }
}
