/*
 * Runs a single ad controller that downloads an index of apps, then repeatedly downloads one app
 * icon and hands it to a display coroutine. InitAd creates the controller and starts the index
 * download. IndexDataDownloadFinished stores the index, finds the main app, works out the update
 * version from PlayerPrefs and enters the loop delay. Update counts down that delay only when a
 * display function is set and the ad is not paused, and then starts the next image download. A
 * finished image goes through DisplayImage, which replaces the stored texture and starts the delay
 * again; mStatus tracks which step is running.
 */
using UnityEngine;
using System.Collections;
using RenreRia.EmbeddedAdvertising;
using System;

namespace RenreRia.EmbeddedAdvertising {
	public class TallenorAppShelfIconController : TabTale.GameView {

		/// <summary>
		/// Set by Awake or by InitAd, and every static member reads through this one instance.
		/// </summary>
		public static TallenorAppShelfIconController SharedController { get; private set; }

		#region	public interface
		/// <summary>
		/// Creates the controller on the first call and reuses it afterwards.
		/// StartDownloadIndexData ignores later calls unless an earlier index download failed and
		/// reset the status to Non.
		/// </summary>
		public static void InitAd (string pUrl) {
			if (SharedController == null) {
				GameObject newGO = new GameObject ("_AppShelfController");
				SharedController = newGO.AddComponent<TallenorAppShelfIconController> ();
				SharedController.Init ();
			}

            SharedController.StartDownloadIndexData (pUrl);
        }

		public delegate IEnumerator ImageDisplayCoroutneFunc (Texture2D pNewImage);

		/// <summary>
		/// Each image is passed to this coroutine. While it is null, Update never starts a
		/// download; once it is assigned, the wait is reset so the next image is fetched on the
		/// following frame.
		/// </summary>
		public static ImageDisplayCoroutneFunc DisplayAdCoroutneFunc {
			get;set;
		}

        /// <summary>
        /// Stops Update's countdown and holds DisplayImage until cleared; a download already
        /// running is not stopped.
        /// </summary>
        public static bool AdPaused {
            get; set;
        }

		/// <summary>
		/// Becomes true only after the first image has finished DisplayImage.
		/// </summary>
		public static bool AdIsDisplaying {
			get {
				return (SharedController != null && SharedController.mCurrImage != null);
			}
		}
		#endregion

		#region Unity handling
		/// <summary>
		/// Keeps a single instance: any further component destroys itself.
		/// </summary>
		void Awake () {
			if (SharedController != null && SharedController != this) {
                Debug.LogWarning ("sss");
				Destroy (this);
				return;
			}
			SharedController = this;
		}

		/// <summary>
		/// Work happens only in LoopDelay; the other states wait for a download or display callback
		/// to call StartLoopDelay.
		/// </summary>
		void Update () {
			switch (mStatus) {
			case ProcessStatus.LoopDelay :
				if (AdPaused) {
					break;
				}

				// mShouldDisplay follows NeedDisplay. When it turns true, the delay drops to 0, so
				// no full loop is waited.
				if (mShouldDisplay != NeedDisplay) {
					mShouldDisplay = !mShouldDisplay;
					if (mShouldDisplay) {
						mCurrLoopDelay = 0;
					}
				}

				if (mShouldDisplay) {
					// With a delay of 5 seconds at 60 frames per second, about 300 frames pass
					// before the next download.
					if (mCurrLoopDelay > 0) {
						mCurrLoopDelay -= Time.deltaTime;
					} else {
						StartDownloadNextImage ();
					}
				}
				break;
			}
		}
		#endregion



		private enum ProcessStatus {
			Non,
			DataDownload,
			ImageDownload,
			ImageDisplay,
			LoopDelay
		}

		#region member variables
		private const string mRecordUpdateTimeKey = "tallenor_ad_update_time";
		private const string mRecordUpdateVersionKey = "tallenor_ad_update_version";
        
        private TallenorAdDownloadManager mDownloadManager;
		private ProcessStatus mStatus;
		private bool mShouldDisplay;

		private TallenorAdIndexData mIndexData;
		private TallenorAdIndexAppData mMainAppData;

		private int mCurrAppDataIndex;
		private double mCurrLoopDelay;

		private TallenorAdIndexAppData mCurrAppData;
		private Texture2D mCurrImage;
		private int mUpdateVersion;
		#endregion


		#region Private Methods
		private void Init () {
            SharedController.mDownloadManager = new TallenorAdDownloadManager ();
            mStatus = ProcessStatus.Non;
			mIndexData = null;
			mShouldDisplay = false;
            AdPaused = false;

        }

        private void StartDownloadIndexData (string pUrl) {
            if (mStatus != ProcessStatus.Non) {
                Debug.LogWarning (GetType () + "->StartDownloadIndexData: ad process ALREADY started.");
                return;
            }

            mStatus = ProcessStatus.DataDownload;
            StartCoroutine (mDownloadManager.DownloadIndexData (pUrl, IndexDataDownloadFinished));
        }

        private void IndexDataDownloadFinished (TallenorAdIndexData pIndexData) {
            if (pIndexData == null) {
                Debug.LogWarning (GetType () + "->IndexDataDownloadFinished: index data download failed.");
                mStatus = ProcessStatus.Non;
                return;
            }

            if (pIndexData.AppDatas == null || pIndexData.AppDatas.Count <= 0) {
                Debug.LogWarning (GetType () + "->IndexDataDownloadFinished: can NOT get app datas.");
                mStatus = ProcessStatus.Non;
                return;
            }

            mIndexData = pIndexData;

            mMainAppData = null;
            // If no entry matches MainAppId, mMainAppData stays null and StartDownloadNextImage
            // cycles through all the apps.
            foreach (TallenorAdIndexAppData appData in mIndexData.AppDatas) {
                if (appData.Id == mIndexData.MainAppId) {
                    mMainAppData = appData;
                    break;
                }
            }

            SetUpdateVersion ();

            // An index of -1 makes the first StartDownloadNextImage pick entry 0.
            mCurrAppDataIndex = -1;
			mCurrAppData = null;
			mCurrImage = null;
			mCurrLoopDelay = 0;
            StartLoopDelay ();
        }

		/// <summary>
		/// On the first run the version is 0 and is recorded. Later, if both times parse as dates,
		/// the version rises only when the index time is newer; otherwise any difference in the
		/// text raises it. Example: a stored version of 3 with an older record time becomes 4, and
		/// both keys are saved.
		/// </summary>
		private void SetUpdateVersion () {
			bool shouldSave = false;
			if (PlayerPrefs.HasKey (mRecordUpdateTimeKey)) {
				string record = PlayerPrefs.GetString (mRecordUpdateTimeKey);
				mUpdateVersion = PlayerPrefs.GetInt (mRecordUpdateVersionKey);

				DateTime recordTime;
				DateTime currTime;
				if (DateTime.TryParse (record, out recordTime) && DateTime.TryParse (mIndexData.UpdateTime, out currTime)) {
					if (currTime > recordTime) {
						++mUpdateVersion;
						shouldSave = true;
					}
				} else {
					if (mIndexData.UpdateTime != record) {
						++mUpdateVersion;
						shouldSave = true;
					}
				}
			} else {
				mUpdateVersion = 0;
				shouldSave = true;
			}

			if (shouldSave) {
				PlayerPrefs.SetString (mRecordUpdateTimeKey, mIndexData.UpdateTime);
				PlayerPrefs.SetInt (mRecordUpdateVersionKey, mUpdateVersion);
			}
		}

		#region	Download/display next ad image
		private void StartDownloadNextImage () {
			// With a main app, its icon is fetched once and never downloaded again; a failed
			// download is tried again.
			if (mMainAppData != null && mMainAppData == mCurrAppData && mCurrImage != null) {
				// The status stays LoopDelay with no delay left, so this check repeats every
				// frame.
				return;
			}

            // With three apps the index runs 0, 1, 2, 0. With a main app it still advances, but
            // the main app is always chosen.
            mCurrAppDataIndex = (mCurrAppDataIndex + 1) % mIndexData.AppDatas.Count;
			mCurrAppData = mMainAppData != null ? mMainAppData : mIndexData.AppDatas [mCurrAppDataIndex];
            if (mCurrAppData == null) {
                return;
            }

            mStatus = ProcessStatus.ImageDownload;
            StartCoroutine (mDownloadManager.DownloadImage (mCurrAppData.Icon, mUpdateVersion, ImageDonwloadFinished));
        }

        private void ImageDonwloadFinished (Texture2D pTexture) {
            // On failure, the full LoopDelay is waited before the next attempt.
            if (pTexture == null) {
                Debug.LogWarning (GetType () + "->IndexDataDownloadFinished: image download failed.");
				StartLoopDelay ();
                return;
            }

            StartCoroutine (DisplayImage (pTexture));
		}

		private bool NeedDisplay {
			get {
				return DisplayAdCoroutneFunc != null;
			}
		}

        private IEnumerator DisplayImage (Texture2D pTexture) {
			mStatus = ProcessStatus.ImageDisplay;
			// The status is ImageDisplay here, so Update does nothing meanwhile.
			while (AdPaused) {
				yield return new WaitForEndOfFrame ();
			}
			if (DisplayAdCoroutneFunc != null) {
				// Waits until the display coroutine has finished.
				yield return StartCoroutine (DisplayAdCoroutneFunc (pTexture));
			}

			// The previous texture is destroyed only after the new one has been shown, so
			// mCurrImage holds the last displayed image.
			if (mCurrImage != null) {
				Destroy (mCurrImage);
			}
			mCurrImage = pTexture;
			StartLoopDelay ();
        }

        private void StartLoopDelay () {
            mStatus = ProcessStatus.LoopDelay;
            // Reads mIndexData, which every caller has already set.
            mCurrLoopDelay = mIndexData.LoopDelay;
        }
		#endregion
		#endregion
	}
}
