/*
 * Runs a prize wheel with a one-hour cooldown and a spin you can earn by watching an ad. Update
 * ticks a per-second countdown that shows either the time left or the spin button. Spin starts a
 * free spin, and SpinAds starts one after a rewarded ad has finished. Both coroutines pick a
 * random index into ListAngle, turn the wheel three full turns plus that angle along
 * AnimationCurve over three seconds, then hand the index to AddPrizeSpin, which grants a boost or
 * gems. Only the free spin saves the current time to PlayerPrefs and restarts the countdown, which
 * Start reads back in a later session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;   
using UnityEngine.UI;  
using UnityEngine.Advertisements;


namespace Ricimi
{    
    public class SpinWheel : MonoBehaviour
    {
        private const string RewardedPlacementId = "rewardedVideo";
        


        public GameObject RewardPopup;
        public GameObject MenuPurchased;

        public Text TimeCountDown;
        public GameObject BtnSpin;
        
        /// <summary>
        /// The index picked into this array sets both the stopping angle and the AddPrizeSpin case.
        /// Random.Range with ints excludes the upper bound, so the index runs from 0 to Length - 1.
        /// </summary>
        private float[] ListAngle = { 0, 45, 90, 135, 225};
        /// <summary>
        /// Cooldown between free spins, in seconds. GetElapsedSeconds also returns it when no time
        /// has been saved.
        /// </summary>
        private int TimeDelay = 3600;

        /// <summary>
        /// Seconds left before the free spin is available. Update lowers it by one per tick, and it
        /// can go negative.
        /// </summary>
        private int CurrentTimeDelay;
        /// <summary>
        /// Per-second tick accumulator. It starts at 0, so the first Update refreshes the display
        /// at once.
        /// </summary>
        private float t;

        public AnimationCurve AnimationCurve;
        /// <summary>
        /// Stays true while either spin coroutine runs. Spin, SpinAds and ShowRewardedAd return
        /// early while it is set.
        /// </summary>
        private bool m_spinning = false;

        void Start()
        {
            // GetElapsedSeconds returns TimeDelay when no time is saved, so the first run starts at 0
            // and the spin is available. Once more than an hour has passed, the value is negative
            // and is also treated as ready.
            CurrentTimeDelay = TimeDelay - GetElapsedSeconds();
            
        }

        void Update()
        {
          t -= Time.deltaTime;
          // The body runs about once per second of game time. For example, with 61 seconds left it
          // shows "01:01" and the value becomes 60.
          if (t <= 0)
            {
                if (CurrentTimeDelay <= 0)
                {
                    TimeCountDown.transform.gameObject.SetActive(false);
                    BtnSpin.SetActive(true);
                }
                else
                {
                    TimeCountDown.transform.gameObject.SetActive(true);
                    BtnSpin.SetActive(false);
                    TimeCountDown.text = TimeSFormat(CurrentTimeDelay);
                    CurrentTimeDelay -= 1;
                }
                // Setting t to 1 rather than adding 1 drops the frame overshoot, so ticks run
                // slightly slower than real seconds.
                t = 1;
            } 
        }



        public void ShowRewardedAd()
        {
            if (m_spinning)    return;

            if (!Advertisement.IsReady(RewardedPlacementId))
            {
                Debug.Log("Ads not ready for placement '" + RewardedPlacementId + "'");
                return;
            }

            // The spin is not started here. HandleShowResult gets the result once the ad closes.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(RewardedPlacementId, options);
        }

        /// <summary>
        /// Only a Finished ad grants a spin. Skipped or failed ads give nothing, and the ad spin
        /// never touches the cooldown.
        /// </summary>
        private void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    SpinAds();
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }

        public void Spin()
        {
            if (m_spinning)
                return;
            StartCoroutine(DoSpin());
        }
        public void SpinAds()
        {
            if (m_spinning)
                return;
            StartCoroutine(DoSpinAds());
        }

        IEnumerator DoSpinAds()
        {
            // Resetting the rotation first means startAngle always reads 0, so the wheel ends at
            // exactly maxAngle. For index 2 that is 1080 + 90 = 1170 degrees, which Unity displays
            // as 90.
            transform.eulerAngles = new Vector3(0, 0, 0);
            m_spinning = true;
            float timer = 0.0f;
            float startAngle = transform.eulerAngles.z;    //текущий угол колеса
            float time = 3; //время проигрывания анимации 
            int IndexItem = UnityEngine.Random.Range(0, ListAngle.Length);
            
            float AddAngle = ListAngle[IndexItem];
            float maxAngle = (360 * 3) + AddAngle;
            //сначала 360*3 а потом прибавляем к ней выпавший угол - ListAngle[IndexItem]
            

            while (timer < time)
            {
                // The curve's value at timer/time scales maxAngle, so the curve's shape sets the
                // easing.
                float angle = AnimationCurve.Evaluate(timer / time) * maxAngle;
                transform.eulerAngles = new Vector3(0, 0, angle + startAngle);
                timer += Time.deltaTime;       
                yield return new WaitForEndOfFrame();
            }
            // The loop can exit before the curve's final key, so the rotation is snapped to the
            // exact target.
            transform.eulerAngles = new Vector3(0, 0, maxAngle + startAngle);
            m_spinning = false;
            AddPrizeSpin(IndexItem);

        }

        /// <summary>
        /// Same animation as DoSpinAds. Afterwards it also stores the spin time and restarts the
        /// cooldown.
        /// </summary>
        IEnumerator DoSpin()
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            m_spinning = true;
            float timer = 0.0f;
            float startAngle = transform.eulerAngles.z;
            float time = 3; //время проигрывания анимации 
            int IndexItem = UnityEngine.Random.Range(0, ListAngle.Length);

            float AddAngle = ListAngle[IndexItem];
            float maxAngle = (360 * 3) + AddAngle;

            while (timer < time)
            {
                float angle = AnimationCurve.Evaluate(timer / time) * maxAngle;
                transform.eulerAngles = new Vector3(0, 0, angle + startAngle);
                timer += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            transform.eulerAngles = new Vector3(0, 0, maxAngle + startAngle);
            m_spinning = false;

            AddPrizeSpin(IndexItem);
            SaveTime();
            // Resetting the counter makes the next Update tick hide the button and show the
            // countdown.
            CurrentTimeDelay = TimeDelay;

        }


        /// <summary>
        /// Indices 0 and 2 activate the aim boost and the extra switch balls boost. Indices 1, 3
        /// and 4 each add five gems.
        /// </summary>
        private void AddPrizeSpin(int indexItem)    
        //индекс подставляю ты и ты смотри какие мероприятия , при выпадении этого значения мы осуществляем действия
        {
            
            switch (indexItem)
            {
                case 0:  
                     SpendBoost(BoostType.AimBoost);
                    break;

                case 1:
                    AddGems(5);
                    break;

                case 2:
                    SpendBoost(BoostType.ExtraSwitchBallsBoost);   
                    break;

                case 3:
                    AddGems(5);
                    break;
                case 4:
                    AddGems(5);
                    break;

                case 5:
                    AddGems(5);
                    break;
            }
        }


        /// <summary>
        /// Shows the purchased-menu popup with the boost's icon when one is assigned, raises the
        /// global BoostActivated flag, then sets the matching BoostVariables flag. For AimBoost it
        /// also calls CheckAimBoost on the catapult's Square when mainscript.Instance exists.
        /// </summary>
        public void SpendBoost(BoostType boostType)
        {
            //смотрим что выпало , и активируем
            if (MenuPurchased != null)
            {
                MenuPurchased.GetComponent<PurchasedMenu>().SetIconSprite(boostType);
                MenuPurchased.SetActive(true);
            }
            InitManager.Instance.BoostActivated = true;

            if (boostType == BoostType.AimBoost)
            {
                BoostVariables.AimBoost = true;
                if (mainscript.Instance != null)
                    mainscript.Instance.boxCatapult.GetComponent<Square>().CheckAimBoost();
            }

            else if (boostType == BoostType.ExtraSwitchBallsBoost)
            {
                BoostVariables.ExtraSwitchBallsBoost = true;
            }
        }

        /// <summary>
        /// Shows the reward popup if one is assigned, then adds count to the stored gem total. The
        /// total defaults to 20 when the key is absent, so a fresh install ends at 25. The result
        /// goes to both InitScript.Gems and PlayerPrefs, and is saved immediately.
        /// </summary>
        private void AddGems(int count)
        {
            //сохраняем и показываем


            if (RewardPopup != null)
            {
                var showReward = RewardPopup.GetComponent<RewardIcon>();
                showReward.SetIconSprite(0);  //кристал
                showReward.gameObject.SetActive(true);
            }
            
            
            int gemsCounter = PlayerPrefs.GetInt("Gems", 20);
            gemsCounter += count;
            InitScriptName.InitScript.Gems = gemsCounter;
            PlayerPrefs.SetInt("Gems", gemsCounter);
            PlayerPrefs.Save();

        }
        private void SaveTime()
        {
            // ToBinary keeps the DateTime kind, and GetElapsedSeconds reads it back with FromBinary.
            PlayerPrefs.SetString("exitDateTime", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("TimeDelayAds", 1);
        }

        /// <summary>
        /// Returns whole seconds since the saved spin time, with the fraction truncated by the
        /// cast. For example, a spin 20 minutes ago gives 1200, and Start then sets 2400 seconds
        /// left. If the clock has moved back, the result is negative and the wait grows past
        /// TimeDelay. Convert.ToInt64 throws if the stored string is not a number.
        /// </summary>
        private int GetElapsedSeconds()
        {
            if (PlayerPrefs.HasKey("exitDateTime"))
            {
                System.DateTime currentTime = System.DateTime.Now;
                long exitTime = Convert.ToInt64(PlayerPrefs.GetString("exitDateTime"));
                System.DateTime oldTime = System.DateTime.FromBinary(exitTime);
                System.TimeSpan elapsed = currentTime.Subtract(oldTime);

                return (int)elapsed.TotalSeconds;
            }
            else
            {

                return TimeDelay;
            }
        }

        /// <summary>
        /// Formats as MM:SS without hours: 3599 becomes "59:59" and 3600 becomes "60:00".
        /// </summary>
        private String TimeSFormat(int seconds)
        {
            int minutes = seconds / 60;
            int sec = seconds % 60;
            return minutes.ToString("D2") + ":" + sec.ToString("D2");
        }
	}
}
