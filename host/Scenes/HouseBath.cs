using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Bathing in the WC: the shower room with the shower head, its droplet prefab and
        /// the soap bar, the soap spheres on the pet and the curtain. The head may only move in x
        /// 2.3..3.5, y 2..2.1 and its droplets fall straight down, so the pet stands in the shower
        /// with the spheres in a row on its chest under the head; a droplet is a spray 1.6 wide that
        /// reaches the whole row from the head's resting place, and the water below the head reaches
        /// the row as well.
        /// </summary>
        static partial void HouseBath(SceneKit k)
        {
            var room = k.Obj("Managers").GetComponent<RoomManager>();
            var character = k.Obj("Character");
            var soba = k.Obj("Showersoba");

            // The soap bar on its shelf left of the pet, at the height of the spheres. Its trigger
            // shows the spheres it touches; the child soapCollider (tag "sapun") counts the hits.
            var soapObj = k.Obj("soap", soba);
            soapObj.transform.position = new Vector3(0.5f, -0.5f, 0);
            var soapBox = Box(k, soapObj, new Vector3(0.4f, 0.3f, 1));
            soapBox.isTrigger = true;
            k.Add<SpriteRenderer>(soapObj).sortingOrder = 26;
            Sound(k, soapObj, "SoapScrub", true);
            var soap = k.Add<Soap>(soapObj);
            // RoomManager names the same trigger.
            soap.soapCollider = k.Obj("soapCollider", soapObj);
            soap.soapCollider.tag = "sapun";
            soap.soapCollider.transform.localPosition = Vector3.zero;
            var hitBox = Box(k, soap.soapCollider, soapBox.size);
            hitBox.isTrigger = true;
            soap.SoapZvuk = k.Obj("SoapZvuk", soapObj);
            // The soap can be grabbed only in the WC and not while arranging, when it hides.
            var arrangement = k.Obj("Managers").GetComponent<ArrangementManager>();
            arrangement.sapunn = soapBox;
            arrangement.Sapun = soapObj;

            // The soap spheres: a row across the chest, hidden until the soap touches them. Tapping
            // one shakes the soap off and shrinks the foam picture.
            var foam = k.Obj("sapunicaslika");
            var foamAnim = k.Add<Animator>(foam);
            for (int i = 0; i < 5; i++)
            {
                var sphere = Part(k, character, "Sapunica" + (i + 1), new Vector3(0.6f - 0.3f * i, 0.5f, 0), new Vector3(0.3f, 0.3f, 0.3f));
                sphere.tag = "sope-sphere";
                k.Add<MeshRenderer>(sphere).enabled = false;
                var trigger = k.Add<UnistyTrigger>(sphere);
                trigger.Soap1 = foamAnim;
                trigger.Soap11 = foam;
            }
            // The scrub sound plays while the soap is over the body.
            Part(k, character, "SoundColl", new Vector3(0, 0.3f, 0), new Vector3(1.4f, 2.6f, 1));

            // The shower head, resting near the left end of its track, on screen.
            var head = k.Obj("ShowerHead", soba);
            head.transform.position = new Vector3(2.4f, 2.05f, 0);
            Box(k, head, new Vector3(0.5f, 0.5f, 1));
            Sound(k, head, "ShowerWater", true);
            var shower = k.Add<ShowerController>(head);
            shower.soap = soap;
            shower.After = room.After;
            shower.emit = k.Add<ParticleSystem>(k.Obj("emit", head));
            shower.Bubble = k.Add<ParticleSystem>(k.Obj("Bubble", head));
            shower.Bubble1 = k.Add<ParticleSystem>(k.Obj("Bubble1", head));
            shower.Bubble2 = k.Add<ParticleSystem>(k.Obj("Bubble2", head));
            // The water, on while the head is held: a column from the nozzle down past the row.
            // While it reaches a foam sphere (ParticleCollider) the droplets shrink.
            var water = k.Obj("vodakolajder", head, false);
            water.transform.localPosition = new Vector3(0, -1.45f, 0);
            Box(k, water, new Vector3(1.6f, 2.9f, 1)).isTrigger = true;
            k.Add<ParticleCollider>(water);
            room.vodakolajder = water;

            // The droplet prefab, kept under an inactive holder so only its clones live; a clone
            // falls at a steady speed. Its scale of 200 is what fade shrinks (by 15 a second,
            // destroyed below 2); the box is the 1.6 wide spray at that scale. A sphere the droplet
            // reaches is washed (UnistyTrigger) and can no longer be hit (DestroySoap).
            var droplet = k.Obj("Unistivac", k.Obj("prefabs", soba, false));
            droplet.tag = "Unistivac";
            droplet.transform.localScale = new Vector3(200, 200, 200);
            Box(k, droplet, new Vector3(0.008f, 0.002f, 0.25f)).isTrigger = true;
            k.Add<Rigidbody>(droplet).velocity = new Vector3(0, -6, 0);
            k.Add<fade>(droplet);
            k.Add<DestroySoap>(droplet);
            shower.Unistivac = droplet;

            // The curtain slides between its open and closed marks.
            var curtain = k.Obj("Zavesa");
            Box(k, curtain, new Vector3(1.6f, 4, 1));
            k.Add<Animator>(curtain);
            var drag = k.Add<DragObject>(curtain);
            drag.minPosition = room.ZavesaOtvorena.position.x;
            drag.maxPosition = room.ZavesaZatvorena.position.x;
            drag._audioSrc = Sound(k, curtain, "Anim_1", false);
            drag.Anim_1 = drag._audioSrc.clip;
        }

        // A sound source with a one-second clip of that name.
        static AudioSource Sound(SceneKit k, GameObject go, string clip, bool loop)
        {
            var source = k.Add<AudioSource>(go);
            source.clip = AudioClip.Create(clip, 44100, 1, 44100, false);
            source.loop = loop;
            return source;
        }
    }
}
