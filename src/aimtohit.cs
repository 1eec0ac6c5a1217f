/*
 * Lets the player drag to rotate the object once, then judges where it stopped. Update turns it
 * while the drag flag set in OnMouseDown is on, and OnMouseUp ends the drag, clears _canSwing and
 * starts hit_object. After half a second, a rotation inside one of two narrow bands reveals a
 * random gift on the matching pumpkin and shows the win panel. Anything else shows the lose panel.
 * Every outcome ends by showing nextBtn, whose handlers load another scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class aimtohit : MonoBehaviour {

    private float _sensitivity;
    private Vector3 _mouseReference;
    private Vector3 _mouseOffset;
    private Vector3 _rotation;
    private bool _isRotating;
    private bool _canSwing;
    public GameObject pumpkin1, pumpkin2;
    public Sprite _pumpkinOpen;
     public Sprite[] _gifts;
     public GameObject nextBtn;
     public AudioSource _win1, _win2, _lose;
     public GameObject _panel;
     public GameObject _winPane, _loseP;
    public ParticleSystem _myPart;

    void OnEnable()
    {
        _panel.SetActive(true);
        _panel.transform.position = new Vector3(0.76f, -0.1370001f, 0);
        _winPane.transform.position = new Vector3(0.76f, -0.1370001f, 0);
        _loseP.transform.position = new Vector3(0.76f, -0.1370001f, 0);
    }

    // Use this for initialization
    void Start()
    {
        _canSwing = true;
        _sensitivity = 0.4f;
        _rotation = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (_isRotating)
        {
            _mouseOffset = (Input.mousePosition - _mouseReference);
            
            // The offset is measured from the previous frame's mouse position, so each frame turns
            // only by the new movement: 10 px right plus 5 px up gives -6 degrees.
            _rotation.z = -(_mouseOffset.x + _mouseOffset.y) * _sensitivity;
            transform.Rotate(_rotation);

            // These are quaternion z components, not degrees: -16 degrees gives about -0.139 and
            // -55 about -0.462, so the swing is held near that range.
            if (transform.localRotation.z > -0.13f)
            {
                Debug.Log("stop");
                transform.localRotation = Quaternion.Euler(0,0,-16);
            }
            else if (transform.localRotation.z < -0.46f)
            {
                Debug.Log("stop");
                transform.localRotation = Quaternion.Euler(0, 0, -55);
            }

            _mouseReference = Input.mousePosition;
        }
    }

    void OnMouseDown()
    {
        // _canSwing is cleared on the first release, so only one swing per scene is allowed.
        if (_canSwing)
        {
            _isRotating = true;
        }
      
        _mouseReference = Input.mousePosition;
    }

    void OnMouseUp()
    {
        _isRotating = false;
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        _canSwing = false;
        StartCoroutine("hit_object");
    }

    IEnumerator hit_object()
    {
       // Disabling the collider stops further mouse events, so a second swing cannot start.
       GetComponent<BoxCollider>().enabled = false;
        // The integer overload excludes 8, giving 0 to 7, so _gifts needs at least eight sprites.
        int Ran = Random.Range(0, 8);
        yield return new WaitForSeconds(0.5f);
        Debug.Log(transform.rotation.z);
        // Quaternion z bands: this one is about -24 to -29 degrees, the next about -42 to -48.
        if (transform.rotation.z < -0.21f && transform.rotation.z > -0.25f)
        {
            Debug.Log("pumpkin 1");
            _winPane.SetActive(true);
            _myPart.Play();
            _win1.Play();
            _win2.Play();
            pumpkin1.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _gifts[Ran];
            pumpkin1.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
           

        }
        else if (transform.rotation.z < -0.36f && transform.rotation.z > -0.41f)
        {
            Debug.Log("pumpkin 2");
            _winPane.SetActive(true);
            _win1.Play();
            _myPart.Play();
            _win2.Play();
            pumpkin2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _gifts[Ran];
            GameObject.Find("myPart").GetComponent<ParticleSystem>().Play();
            pumpkin2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            _lose.Play();
            _loseP.SetActive(true);
            Debug.Log("gameOver");
        }
        nextBtn.SetActive(true);
    }

    /// <summary>
    /// Loads the scene at build index 4, while the handler below loads index 1.
    /// </summary>
    void _nextBtnFuntion()
    {
        MainMenuButton.ClickSounds();
        Application.LoadLevel(4);
    }

    void _nextBtnFuhomention()
    {
        MainMenuButton.ClickSounds();
        Application.LoadLevel(1);
    }
}
