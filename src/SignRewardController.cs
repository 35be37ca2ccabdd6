/*
 * Fills the child SignReward cells from a TaskReward. Each cell shows the coin reward for its
 * 1-based day, and cells before signRewardLevel are active.
 */
using UnityEngine;

public class SignRewardController : MonoBehaviour {

    private SignReward[] _rewardArr;

    public void Init(TaskReward reward)
    {
        _rewardArr = GetComponentsInChildren<SignReward>();

        for (var i = 0; i < _rewardArr.Length; i++)
        {
            _rewardArr[i].Init();
            _rewardArr[i].SetActive(i + 1 < reward.signRewardLevel);
            _rewardArr[i].coinLabel.text = reward.signCoinReward[i + 1].ToString();
        }

        // The cell at signRewardLevel is marked as today and is active only if TASK_TODAY_SIGN is
        // set; with level 3, cells 0 and 1 are active and cell 2 is today.
        _rewardArr[reward.signRewardLevel - 1].SetToday();
        _rewardArr[reward.signRewardLevel - 1].SetActive(Singleton<VarManager>.Instance.GetVar<bool>("TASK_TODAY_SIGN"));
    }
}
