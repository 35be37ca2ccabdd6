/*
 * Pages between stages by sliding a world-space house container and a local-space UI container
 * together, one stage per step, and sets the previous and next buttons to match. Init stores the
 * stage count and resets both containers and the index. NextSubject and PrevSubject start 0.5 s
 * iTween moves and block further paging until the completion callback clears the moving flag.
 */
using UnityEngine;
using System.Collections;

public class SubjectNavigation: MonoBehaviour
{
    public const float HOUSE_DISTANCE = 40f;
    public const float UI_DISTANCE = 2000f;

    private int _subjectIndex = 0;
    /// <summary>
    /// Set when a move starts and cleared by _NavigationMoveComplete; while set, both paging calls
    /// return without doing anything.
    /// </summary>
    private bool _subjectMoving = false;

    public int SubjectIndex
    {
        get
        {
            return _subjectIndex;
        }
    }

    public int subjectCount = 0;

    GameObject _examHouseContainter;
    GameObject _examUIContainer;

    public void Init(int subjectCount)
    {
        this.subjectCount = subjectCount;
        _subjectMoving = false;
        _subjectIndex = 0;

        _examUIContainer = Singleton<SceneManager>.Instance.GetObject("ExamItemListContainer/Container");
        _examHouseContainter = Singleton<SceneManager>.Instance.GetObject("GameWorld/Floor/ExamHouseContainer");

        _examUIContainer.transform.localPosition = Vector3.zero;
        _examHouseContainter.transform.position = Vector3.zero;
    }

    public void NextSubject()
    {
        // With 3 stages and index 2, 2 + 1 >= 3, so the call returns and the last stage cannot be
        // passed.
        if ((_subjectIndex + 1 >= subjectCount) || _subjectMoving)
        {
            return;
        }
        Vector3 pos = _examHouseContainter.transform.position;
        pos.x -= HOUSE_DISTANCE;

        _NavigationMoveTo(_examHouseContainter, pos, false);

        pos = _examUIContainer.transform.localPosition;
        pos.x -= UI_DISTANCE;
        _NavigationMoveTo(_examUIContainer, pos, true);


        _subjectIndex ++;
        _subjectMoving = true;
        
        // The next button shows only if another stage follows: at index 1 of 3 stages, 2 < 3, so
        // it stays visible.
        Singleton<SceneManager>.Instance.SetActive("WorldNavigationRight/NextButton", (_subjectIndex + 1 < subjectCount));
        Singleton<SceneManager>.Instance.SetActive("WorldNavigation/PrevButton", true);
        Singleton<SceneManager>.Instance.GetObject("WorldNavigation/PrevButton").transform.localPosition = new Vector3(-282f, -770f);
      
    }

    public void PrevSubject()
    {
        // Index 0 is the first stage, so there is nothing earlier to move to.
        if (_subjectIndex <= 0 || _subjectMoving)
        {
            return;
        }

        Vector3 pos = _examHouseContainter.transform.position;
        pos.x += HOUSE_DISTANCE;

        _NavigationMoveTo(_examHouseContainter, pos, false);

        pos = _examUIContainer.transform.localPosition;
        pos.x += UI_DISTANCE;
        _NavigationMoveTo(_examUIContainer, pos, true);

        _subjectMoving = true;

        _subjectIndex--;
        
		// Hidden again when the first stage is reached.
		Singleton<SceneManager>.Instance.SetActive("WorldNavigation/PrevButton", (_subjectIndex > 0));
        Singleton<SceneManager>.Instance.SetActive("WorldNavigationRight/NextButton", true);
    }

    private void _NavigationMoveTo(GameObject target, Vector3 to, bool isLocal= false)
    {
        Hashtable args = new Hashtable();
        args.Add("time", 0.5f);
        args.Add("islocal", isLocal);
        // The tween runs at the same rate even when Time.timeScale changes.
        args.Add("ignoretimescale", true);
        args.Add("x", to.x);
        args.Add("y", to.y);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncompletetarget", gameObject);
        // Both moves report back here. They share the same 0.5 s duration, so the flag clears when
        // they finish.
        args.Add("oncomplete", "_NavigationMoveComplete");
        iTween.MoveTo(target, args);
    }

    /// <summary>
    /// Called by name through the iTween oncomplete argument.
    /// </summary>
    private void _NavigationMoveComplete()
    {
        _subjectMoving = false;
    }
}
