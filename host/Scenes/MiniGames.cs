using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // Scene 5: a tap jumps the player over the platform sliding in at its feet, to land on it.
        // Platforms are blocks 1.4 high stacked into a tower (the camera climbs 1.4 a platform).
        static partial void TowerJump(SceneKit k)
        {
            var cam = MiniCamera(k, 5);
            var main = k.Add<TowerJumpMain>(cam);
            main.asrc = k.Add<AudioSource>(cam);
            MiniManagers(k);

            var player = k.Obj("Player");
            player.transform.position = new Vector3(0, -2.5f, 0);
            main.player = k.Add<Rigidbody2D>(player);
            k.Add<BoxCollider2D>(player);
            k.Add<Animator>(player);
            k.Add<TowerJumpPlayerScript>(player);
            var ground = k.Obj("Ground");
            ground.transform.position = new Vector3(0, -3.5f, 0);
            k.Add<BoxCollider2D>(ground).size = new Vector2(6, 1);
            main.upForce = 8;
            main.platformYoffset = 1.4f;
            // The first platform lands on the ground (top at -3).
            main.platformsParent = k.Obj("Platforms").transform;
            main.platformsParent.position = new Vector3(0, -3.7f, 0);

            // The prefab waits under an inactive root; its clones are active. Child 0 is the top the
            // player lands on; children 1 and 2 are the side walls, a little lower so a landing meets
            // the top first, and a little wider so a platform sliding in meets the player with a wall.
            // "Right" leads a platform coming from the right (its left end) and throws the player left.
            var prefab = k.Obj("platformPrefab", k.Obj("Prefabs", null, false));
            k.Add<SpriteRenderer>(prefab);
            k.Add<PlatformScript>(prefab);
            k.Add<BoxCollider2D>(k.Obj("Platform", prefab)).size = new Vector2(2.2f, 1.4f);
            var right = k.Add<BoxCollider2D>(k.Obj("Right", prefab));
            right.size = new Vector2(0.2f, 1.3f);
            right.offset = new Vector2(-1.2f, -0.05f);
            var left = k.Add<BoxCollider2D>(k.Obj("Left", prefab));
            left.size = new Vector2(0.2f, 1.3f);
            left.offset = new Vector2(1.2f, -0.05f);
            main.platformPrefab = prefab;
            main.platformSprites = Sprites("platform1", "platform2", "platform3");

            var canvas = k.Obj("Canvas");
            main.startMenu = k.Obj("startMenu", canvas);
            main.gameMenu = k.Obj("gameMenu", canvas);
            main.scoreDisplay = k.Add<Text>(k.Obj("scoreDisplay", main.gameMenu));
            main.gameOverMenu = k.Obj("gameOverMenu", canvas);
            main.gameOverScoreDisplay = k.Add<Text>(k.Obj("gameOverScoreDisplay", main.gameOverMenu));
            main.watchVideoButton = k.Obj("watchVideoButton", main.gameOverMenu);
            main.musicImage = k.Add<Image>(k.Obj("musicImage", canvas));
            main.paligasi = k.Obj("paligasi", canvas);
        }

        // Scene 6: six moles in two rows of holes; a click raycasts into their 3D boxes.
        static partial void WhackAMole(SceneKit k)
        {
            var cam = MiniCamera(k, 5);
            var main = k.Add<WhackAMoleMain>(cam);
            main.asrc = k.Add<AudioSource>(cam);
            MiniManagers(k);

            main.moleUpY = 0.5f;
            main.moleSprites = Sprites("Bomb", "Carrot", "Mole");
            main.moles = new MoleScript[6];
            var holes = k.Obj("Holes");
            for (int i = 0; i < 6; i++)
            {
                var hole = k.Obj("Hole " + (i + 1), holes);
                hole.transform.position = new Vector3((i % 3 - 1) * 1.6f, i < 3 ? 0.5f : -2, 0);
                // Down, a mole waits half a unit below its hole (a mask would hide it there).
                var mole = k.Obj("Mole " + (i + 1), hole);
                mole.transform.localPosition = new Vector3(0, -0.5f, 0);
                k.Add<SpriteRenderer>(mole);
                k.Add<BoxCollider>(mole);
                main.moles[i] = k.Add<MoleScript>(mole);
            }

            var canvas = k.Obj("Canvas");
            main.mainMenu = k.Obj("mainMenu", canvas);
            main.gameMenu = k.Obj("gameMenu", canvas);
            main.pointsDisplay = k.Add<Text>(k.Obj("pointsDisplay", main.gameMenu));
            main.lifesDisplay = k.Add<Text>(k.Obj("lifesDisplay", main.gameMenu));
            main.gameOverMenu = k.Obj("gameOverMenu", canvas);
            main.gameOverScoreDisplay = k.Add<Text>(k.Obj("gameOverScoreDisplay", main.gameOverMenu));
            main.watchVideoButton = k.Obj("watchVideoButton", main.gameOverMenu);
            main.musicImage = k.Add<Image>(k.Obj("musicImage", canvas));
            main.paligasi = k.Obj("paligasi", canvas);
        }

        // Scene 3: a world-space canvas seen one unit a pixel. The player climbs and shoots up at a
        // row of five numbered blocks (triggers); menus are on the screen canvas.
        static partial void NumberShooter(SceneKit k)
        {
            var cam = MiniCamera(k, Screen.height / 2f);
            var main = k.Add<NumberShooterMain>(cam);
            MiniManagers(k);

            var field = k.Obj("GameCanvas");
            var rect = k.Add<RectTransform>(field);
            rect.sizeDelta = new Vector2(Screen.width, Screen.height);
            var player = Ui(k.Obj("Player", field), 0, -600, 100, 100);
            k.Add<Image>(player.gameObject);
            k.Add<BoxCollider2D>(player.gameObject).size = new Vector2(100, 100);
            var control = k.Add<PlayerControl>(player.gameObject);
            control.canvas = rect;
            main.player = player;

            // Five bullets, all named "Bullet" as the blocks expect.
            control.bullets = new BulletScript[5];
            for (int i = 0; i < 5; i++)
            {
                var bullet = new GameObject("Bullet");
                bullet.transform.SetParent(field.transform);
                Ui(bullet, 0, -600, 20, 40);
                k.Add<Image>(bullet);
                k.Add<BoxCollider2D>(bullet).size = new Vector2(20, 40);
                control.bullets[i] = k.Add<BulletScript>(bullet);
            }

            // The row as its layout group places it; hidden until the first Init.
            var row = k.Obj("Obstacles", field, false);
            Ui(row, 0, 0, Screen.width, 216);
            k.Add<HorizontalLayoutGroup>(row);
            var obstacles = main.obstaclesManager = k.Add<ObstaclesManager>(row);
            obstacles.obstacles = new ObstacleScript[5];
            for (int i = 0; i < 5; i++)
            {
                var block = k.Obj("Block " + (i + 1), row);
                Ui(block, (i - 2) * 216, 0, 216, 216);
                k.Add<Image>(block);
                k.Add<BoxCollider2D>(block).isTrigger = true;
                k.Add<Text>(k.Obj("Lives " + (i + 1), block));
                obstacles.obstacles[i] = k.Add<ObstacleScript>(block);
            }

            var canvas = k.Obj("Canvas");
            main.startMenu = k.Obj("startMenu", canvas);
            main.gameMenu = k.Obj("gameMenu", canvas);
            main.scoreDisplay = k.Add<Text>(k.Obj("scoreDisplay", main.gameMenu));
            main.gameOverMenu = k.Obj("gameOverMenu", canvas);
            main.gameOverScoreDisplay = k.Add<Text>(k.Obj("gameOverScoreDisplay", main.gameOverMenu));
        }

        static GameObject MiniCamera(SceneKit k, float size)
        {
            var cam = k.Obj("Main Camera");
            cam.tag = "MainCamera";
            var camera = k.Add<Camera>(cam);
            camera.orthographic = true;
            camera.orthographicSize = size;
            cam.transform.position = new Vector3(0, 0, -10);
            return cam;
        }

        // The hub with only the coin manager: coins won go to the saved balance.
        static void MiniManagers(SceneKit k)
        {
            var managers = k.Obj("Managers");
            k.Add<Managers>(managers);
            k.Add<CoinManager>(managers);
        }

        static Sprite[] Sprites(params string[] names)
        {
            var sprites = new Sprite[names.Length];
            for (int i = 0; i < names.Length; i++)
                sprites[i] = new Sprite { name = names[i] };
            return sprites;
        }

        static RectTransform Ui(GameObject go, float x, float y, float width, float height)
        {
            var rect = go.AddComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(x, y);
            rect.sizeDelta = new Vector2(width, height);
            return rect;
        }
    }
}
