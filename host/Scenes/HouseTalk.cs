using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // The recorder that lets the pet repeat the player, and the gift with its popup.
        static partial void HouseTalk(SceneKit k)
        {
            // The pet's voice for the repeats: a second AudioSource on the character, beside the one
            // CharacterSoundPlayer plays its clips on.
            k.Add<SceneManager>(k.Obj("SceneManager")).characterAudio = k.Obj("Character").AddComponent<AudioSource>();
            // The gift lies in the living room; the supermarket's gift panel holds the same buttons.
            foreach (var holder in new[] { k.Obj("Gift", k.Obj("livingRoom")), k.Get("GiftPanelsupermaket") })
            {
                var gift = k.Add<Gift>(holder);
                gift.Gift1 = k.Get("Giftpanel");
                gift.giftcol = k.Add<BoxCollider>(k.Get("Gift"));
            }
            k.Get("Gift").transform.position = new Vector3(-2, -3.5f, 0);
        }
    }
}
