/*
 * Shows a clickable banner image with an optional frame-animation overlay driven by a timer state
 * machine. SetBannerPic takes the banner record and textures, resets the animation to state None
 * and hides the overlay. Update then advances AnimationTimer while the record has an unpaused
 * animation, and calls SetNextAnimationStep whenever the timer reaches LimitAnimationTimer. Each
 * Set* method enters one state, resets the timer and loads that state's length from
 * ShowedStoreFileRec. ShowNextAnimFrame asks the record to show the current frame and moves the
 * index, either forward or back and forth.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;


public class CrossGameBanner : MonoBehaviour
{
    public enum EnumAnimationState
    {
        None,
        DelayTimeBeforeAnim,
        DurationFadeBeforeShow,
        DurationShowedImage,
        DurationFadeAfterShow,
        DeltaTimeBetweenAnim,
    };

    public EnumAnimationState AnimationState;

    public RawImage BannerImage;
    public RawImage AnimationImage;

    /// <summary>
    /// Seconds spent in the current state, and that state's length. AnimationFrameIndex is the
    /// frame ShowNextAnimFrame will show next.
    /// </summary>
    float AnimationTimer;
    float LimitAnimationTimer;
    int AnimationFrameIndex;

    public AdsSystemCrossGame BannerAdsFileRec;

    public RectTransform RectTransform;

    /// <summary>
    /// Set once a back-and-forth animation has passed its last frame and is counting down.
    /// </summary>
    bool IsPlayingBackAnim;


    void Start()
    {

    }

    void OnDestroy ()
    {
        StopAllCoroutines ();
        // Only this banner's own tweens end; the game's others run on.
        DOTween.Kill ( transform );
    }

    void Update()
    {
        // Nothing runs until SetBannerPic supplies a record.
        if (BannerAdsFileRec == null)
                              {
            return;
        }

        if (BannerAdsFileRec.ExistAnimation &&
            !BannerAdsFileRec.IsPauseAnim)
                               {
            AnimationTimer += Time.deltaTime;
            // In state None the limit is 0, so the first unpaused frame moves straight to the
            // start delay.
            if (AnimationTimer >= LimitAnimationTimer)
                               {
                SetNextAnimationStep ();
            }
        }
    }

    public void SetBannerPic (AdsSystemCrossGame AdsFileRec, Texture2D BannerTexture,
                              Texture2D AnimFrameTexture)
                               {
        // Going back to None restarts the cycle from the start delay for the new banner.
        AnimationTimer = 0;
        LimitAnimationTimer = 0;
        AnimationFrameIndex = 0;
        IsPlayingBackAnim = false;

        AnimationState = EnumAnimationState.None;

        BannerAdsFileRec = AdsFileRec;
        if (BannerImage != null)
                               {
            BannerImage.texture = BannerTexture;
            // Clamp stops the image edges from sampling pixels from the opposite side.
            BannerImage.texture.wrapMode = TextureWrapMode.Clamp;
            // Native size makes the rect match the texture's pixels, which GetBannerWidth and
            // GetBannerHeight report.
            BannerImage.SetNativeSize ();

            if (RectTransform == null)
                               {
                RectTransform = GetComponent<RectTransform> ();
            }
        }
        
        if (AnimationImage != null)
                               {
            // The overlay is set up only when both the first frame and the record's animation
            // texture exist.
            if (AnimFrameTexture != null &&
                BannerAdsFileRec.BannerAnimTexture != null)
                               {

                AnimationFrameIndex = 0;

                AnimationImage.texture = AnimFrameTexture;
                AnimationImage.texture.wrapMode = TextureWrapMode.Clamp;
                AnimationImage.SetNativeSize ();
                // The Vector3 is turned into a Vector2 here, so only X and Y count.
                AnimationImage.rectTransform.anchoredPosition =
                    new Vector3 (BannerAdsFileRec.ShowedStoreFileRec.AnimPosX,
                                 BannerAdsFileRec.ShowedStoreFileRec.AnimPosY);

                AnimationImage.gameObject.SetActive(true);
            }
                               else
                               {
                AnimationImage.gameObject.SetActive (false);
            }
        }

        // Runs after the branch above, so even a prepared overlay starts hidden; the state machine
        // shows it when the first frame is due.
        SetActiveAnimation (false);
    }

    /// <summary>
    /// Anchors and pivot set to the same normalized point pin the banner there, with
    /// anchoredPosition measured from it. For example, (1, 0) puts the banner's bottom-right corner
    /// at the parent's bottom-right. RectTransform is updated only if it has been set, which
    /// SetBannerPic does.
    /// </summary>
    public void SetAnchor (float AnchorX, float AnchorY)
                               {
        BannerImage.rectTransform.anchorMin = new Vector2 (AnchorX, AnchorY);
        BannerImage.rectTransform.anchorMax = new Vector2 (AnchorX, AnchorY);
        BannerImage.rectTransform.pivot = new Vector2 (AnchorX, AnchorY);

        if (RectTransform != null)
                               {
            RectTransform.anchorMin = new Vector2 (AnchorX, AnchorY);
            RectTransform.anchorMax = new Vector2 (AnchorX, AnchorY);
            RectTransform.pivot = new Vector2 (AnchorX, AnchorY);
        }
    }

    /// <summary>
    /// Pixel size of the banner texture; SetBannerPic must have set one first.
    /// </summary>
    public float GetBannerWidth ()
                               {
        return BannerImage.texture.width;
    }

    public float GetBannerHeight ()
                               {
		return BannerImage.texture.height;
    }

    public void BannerPressed ()
                               {
        // Needs a record with a non-empty store URL. The press is recorded before the URL opens.
        if (BannerAdsFileRec != null &&
            BannerAdsFileRec.ShowedStoreFileRec != null &&
            BannerAdsFileRec.ShowedStoreFileRec.NetUrl != string.Empty)
                               {
            BannerAdsFileRec.WasPressed ();

            Application.OpenURL (BannerAdsFileRec.ShowedStoreFileRec.NetUrl);
        }
    }

    /// <summary>
    /// Shows the frame at the current index, then moves the index. Back and forth with 4 frames: 0,
    /// 1, 2 and 3 are shown, the index reaches 4 and turns back to 2, then 2 and 1 are shown and
    /// the index reaches 0, where IsLastAnimImage ends the run, so the sequence is 0 1 2 3 2 1.
    /// Forward only, the index simply passes 3 to 4.
    /// </summary>
    void ShowNextAnimFrame ()
                               {
        BannerAdsFileRec.ShowAnimationFrame (AnimationFrameIndex);

        if (BannerAdsFileRec.ShowedStoreFileRec.AnimNeedPlayBack)
                               {
            if (!IsPlayingBackAnim)
                               {
                AnimationFrameIndex++;
                if (AnimationFrameIndex >=
                    BannerAdsFileRec.ShowedStoreFileRec.TotalQtyFrames)
                               {
                    IsPlayingBackAnim = true;
                    // Subtracting 2 avoids showing the same frame twice: 4 becomes 2, not 3.
                    AnimationFrameIndex -= 2;
                }
            }
                               else
                               {
                AnimationFrameIndex--;
            }
        }
                               else
                               {
            AnimationFrameIndex++;
        }

        BannerAdsFileRec.SetExportAnimFrameTexture ();
    }

    /// <summary>
    /// AnimationFrameIndex is the next frame's: playing forward only, frame TotalQtyFrames-1 has
    /// been shown once it reaches TotalQtyFrames; back and forth, once it is 0 on the way back.
    /// </summary>
    bool IsLastAnimImage ()
                               {
        bool Result = false;

        if (!BannerAdsFileRec.ShowedStoreFileRec.AnimNeedPlayBack)
                               {
            if (AnimationFrameIndex >=
                BannerAdsFileRec.ShowedStoreFileRec.TotalQtyFrames)
                               {
                Result = true;
            }
        }
                               else
        if (AnimationFrameIndex <= 0 &&
            IsPlayingBackAnim)
                               {
            Result = true;
        }

        return Result;
    }

    /// <summary>
    /// Changes the active state only when it differs from the requested one.
    /// </summary>
    void SetActiveAnimation(bool AnimActive)
    {
        if (AnimationImage != null &&
            AnimationImage.gameObject.activeSelf != AnimActive)
        {
            AnimationImage.gameObject.SetActive(AnimActive);
        }
    }

    /// <summary>
    /// With ignoreTimeScale false, CrossFadeAlpha follows Time.timeScale, like the Time.deltaTime
    /// timer, so fades and state lengths stay in step. A zero duration sets the alpha at once.
    /// </summary>
    void AnimationFade (float Duration, float ToValue)
                               {
        if (AnimationImage != null)
                               {
            RawImage AnimImage = AnimationImage.GetComponent<RawImage>();
            if (AnimImage != null)
                               {
                AnimImage.CrossFadeAlpha (ToValue, Duration, false);
            }
        }
    }

    /// <summary>
    /// Called when the current state's time runs out. Picks the next state from the current one and
    /// the record's durations; a fade duration of zero skips that fade.
    /// </summary>
    void SetNextAnimationStep ()
                               {
        if (BannerAdsFileRec.ShowedStoreFileRec == null)
                               {
            return;
        }

        switch (AnimationState)
                               {
            case EnumAnimationState.None:
                SetDelayTimeBeforeAnim ();
                break;

            // Each run, whether after the first delay or after the pause between runs, restarts at
            // frame 0, fading in if a fade-in time is set.
            case EnumAnimationState.DelayTimeBeforeAnim:
            case EnumAnimationState.DeltaTimeBetweenAnim:
                if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow != 0.0f)
                               {
                    SetDurationFadeBeforeShow (true, false);
                }
                                else
                               {
                    SetDurationShowedImage(true, true);
                }
                break;

            // The frame that faded in stays on screen for TimeShowedImage.
            case EnumAnimationState.DurationFadeBeforeShow:
                SetDurationShowedImage (false, false);
                break;

            case EnumAnimationState.DurationShowedImage:
                // With FadesAllFrame equal to 1 and a fade-out time set, every frame fades out.
                // Otherwise only the last frame may fade out, and earlier frames swap directly.
                if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow != 0.0f &&
                    BannerAdsFileRec.ShowedStoreFileRec.FadesAllFrame == 1)
                               {
                    SetDurationFadeAfterShow ();
                }
                                else
                if (IsLastAnimImage ())
                               {
                    if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow != 0.0f)
                    {
                        SetDurationFadeAfterShow();
                    }
                    else
                    {
                        SetDeltaTimeBetweenAnim();
                    }
                } else
                               {
                    SetDurationShowedImage (false, true);
                }
                break;

            // After a fade-out, the cycle either pauses before restarting or brings in the next
            // frame, faded in or shown at once.
            case EnumAnimationState.DurationFadeAfterShow:
                if (IsLastAnimImage ())
                               {
                    SetDeltaTimeBetweenAnim ();
                }
                                else
                if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow != 0.0f)
                               {
                    SetDurationFadeBeforeShow (false, true);
                } else
                               {
                    SetDurationShowedImage(false, true);
                }
                break;
        }
    }

    /// <summary>
    /// Starts the wait before the first run; the overlay stays hidden.
    /// </summary>
    void SetDelayTimeBeforeAnim ()
                               {
        AnimationTimer = 0.0f;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DelayTimeBeforeAnim;

        AnimationState = EnumAnimationState.DelayTimeBeforeAnim;
    }

    /// <summary>
    /// IsFirst restarts from frame 0, shows the overlay and snaps it to alpha 0 before the fade.
    /// NeedChangeImage moves on to the next frame instead. Either way, the alpha rises to 1 over
    /// DurationFadeBeforeShow.
    /// </summary>
    void SetDurationFadeBeforeShow (bool IsFirst, bool NeedChangeImage)
                               {
        if (IsFirst)
                               {
            AnimationFrameIndex = 0;
            IsPlayingBackAnim = false;
            ShowNextAnimFrame ();

            SetActiveAnimation (true);

            AnimationFade (0, 0);
        }

        if (NeedChangeImage)
                               {
            ShowNextAnimFrame ();
        }

        AnimationFade (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow, 1.0f);

        AnimationTimer = 0.0f;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow;

        AnimationState = EnumAnimationState.DurationFadeBeforeShow;
    }

    /// <summary>
    /// Fades the current frame to alpha 0 over DurationFadeAfterShow without changing the frame.
    /// </summary>
    void SetDurationFadeAfterShow ()
                               {
        AnimationFade(BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow, 0);

        AnimationTimer = 0.0f;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow;

        AnimationState = EnumAnimationState.DurationFadeAfterShow;
    }

    /// <summary>
    /// After a fade-in both flags are false, so the frame that faded in is kept. With IsFirst and
    /// NeedChangeImage both set, the index resets and frame 0 is shown.
    /// </summary>
    void SetDurationShowedImage (bool IsFirst, bool NeedChangeImage)
                               {
        if (IsFirst)
                               {
            AnimationFrameIndex = 0;
            IsPlayingBackAnim = false;

            SetActiveAnimation (true);
        }

        if (NeedChangeImage)
                               {
            ShowNextAnimFrame ();
            // Shown with no fade-in, so full alpha again after a fade-out.
            AnimationFade (0, 1.0f);
        }

        AnimationTimer = 0.0f;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.TimeShowedImage;

        AnimationState = EnumAnimationState.DurationShowedImage;
    }

    /// <summary>
    /// Hides the overlay for DeltaTimeBetweenAnim seconds; the next step restarts the run at frame
    /// 0.
    /// </summary>
    void SetDeltaTimeBetweenAnim()
    {
        AnimationTimer = 0.0f;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DeltaTimeBetweenAnim;

        AnimationState = EnumAnimationState.DeltaTimeBetweenAnim;

        SetActiveAnimation(false);
    }
}
