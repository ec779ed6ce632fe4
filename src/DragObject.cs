/*
 * Drags this object along x only, keeping its y and z, and snaps it to
 * Managers.Room.ZavesaOtvorena when the mouse is released. Pressing and dragging are ignored while
 * wc.numberTwo is set. OpenCurtain and CloseCurtain use _isCurtainOpen so that the room's
 * ShowerCurtainClose clip plays only when the state actually changes.
 */
using UnityEngine;

public class DragObject : MonoBehaviour
{
    #region Variables
    public AudioClip Anim_1;
    public AudioClip Anim_2;

    public AudioSource _audioSrc;

    public float minPosition = -5.8f;
    public float maxPosition = -2.3f;


    private Vector3 screenPoint;
    private Vector3 offset;

    private Animator anim;
    private bool _isCurtainOpen = false;

    #endregion
    public void Awake()
    {
        anim = GetComponent<Animator>();
        anim.enabled = false;
    }
    private void OnMouseDown()
    {
        if (!Managers.Player.wc.numberTwo)
        {
            SceneManager.Instance.ClickButtonStop();
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
    }

    private void OnMouseDrag()
    {
        if (!Managers.Player.wc.numberTwo)
        {
            Vector3 _cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 _cursorPosition = Camera.main.ScreenToWorldPoint(_cursorPoint) + offset;
            // The cursor's x is clamped to the range from minPosition to maxPosition. With the
            // defaults, a cursor at x = -7 leaves the object at -5.8.
            Vector3 _objectPosition = new Vector3(Mathf.Clamp(_cursorPosition.x, minPosition, maxPosition), transform.position.y, transform.position.z);
            transform.position = _objectPosition;
        }
    }
    public void OnMouseUp()
    {
        transform.position = Managers.Room.ZavesaOtvorena.position;
    }

    public void OpenCurtain()
    {
        if (!_isCurtainOpen)
        {
            Managers.Room.GlobalAudioSource.clip = Managers.Room.ShowerCurtainClose;
            Managers.Room.GlobalAudioSource.Play();
            anim.Play("zavesaOtvori");
        }
        // Anim_1 plays on every call, even when the curtain is already open.
        PlayAnim_1();
        _isCurtainOpen = true;
    }
    public void CloseCurtain()
    {
        if (_isCurtainOpen)
        {
            Managers.Room.GlobalAudioSource.clip = Managers.Room.ShowerCurtainClose;
            Managers.Room.GlobalAudioSource.Play();
        }
        _isCurtainOpen = false;
    }

    public void PlayAnim_1()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }
    public void PlayAnim_2()
    {
        _audioSrc.clip = Anim_2;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
}
