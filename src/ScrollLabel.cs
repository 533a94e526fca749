/*
 * Moves this object's local y toward maxY each physics step while the left mouse button is up, and
 * stops for good once T1's local y plus that offset reaches maxScroll. Escape calls GoBack, which
 * loads the base or DLC1 campaign scene.
 */
using UnityEngine;

public class ScrollLabel : CutSceneBase
{
    public Transform T1;
    public float maxScroll = 1334;

    public GameObject BackBtn;

    public float maxY = 1250;
    public float speed = 0.01f;
    public Transform scaleMenu;
    public Transform proxyTop;
    public Transform proxyBottom;

    bool isStop = false;

    void Start()
    {
        BackBtn.SetActive(true);

        PlayCutSceneMusic();

        if (ApplicationManager.current.isSmallDevice)
        {
            // On small devices the menu is scaled by 1.4 and scroll speed by the same factor; the
            // top proxy moves down 130 and the bottom proxy up 100.
            scaleMenu.localScale *= 1.4f;
            speed *= 1.4f;
            proxyTop.localPosition -= new Vector3(0, 130, 0);
            proxyBottom.localPosition += new Vector3(0, 100, 0);
        }

        Debug.Log("||||||||||||||||||||| Load Level" + Application.loadedLevelName);
        ApplicationManager.current.dataManager.SetMapLockAnimationPlayed(0, true);
    }
    
    /// <summary>
    /// Plays the cut scene music.
    /// </summary>
    void PlayCutSceneMusic()
    {
        GameObject _gameObject = GameObject.FindGameObjectWithTag("tag_IntroMusic");
        // With no object tagged tag_IntroMusic, no music call is made.
        if (_gameObject != null)
        {
            AudioIntro _audioIntro = _gameObject.GetComponent<AudioIntro>();
            _audioIntro.PlayCutSceneMusic();
        }
    }//PlayCutSceneMusic

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            GoBack();
    }

    void FixedUpdate()
    {

        if (!Input.GetMouseButton(0) && !isStop)
        {
            // MoveTowards moves at most deltaTime times speed per step and never past maxY.
            transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, new Vector3(this.transform.localPosition.x, maxY, this.transform.localPosition.z), Time.deltaTime * speed);
        }

        if (T1.transform.localPosition.y + this.transform.localPosition.y >= maxScroll - 100)
        {
            BackBtn.SetActive(true);
        }

        // With maxScroll 1334, the back button is reactivated from a combined height of 1234, and
        // scrolling halts at 1334.
        if (T1.transform.localPosition.y + this.transform.localPosition.y >= maxScroll)
        {
            BackBtn.SetActive(true);
            isStop = true;
        }
    }

    public void GoBack()
    {
        if (AudioManagerCutScenes.current != null)
            AudioManagerCutScenes.current.AU_BackButton();
        if (!ApplicationManager.IS_DLC1_SELECTED)
            Application.LoadLevel("CampaignUI");
        else
            Application.LoadLevel("CampaignUI_DLC1");
    }

    void OnDestroy()
    {
        T1 = null;
        BackBtn = null;
        scaleMenu = null;
        proxyTop = null;
        proxyBottom = null;
    }
}
