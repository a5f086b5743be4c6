/*
 * A skill action that dashes its hero sideways and back while repeatedly hitting nearby targets.
 * Attack picks a clamped end point, starts the movement coroutine without waiting for it, and then
 * waits an estimate of the trip. The movement goes out with hits, then either returns along the
 * ground with more hits or, in up mode, rises and drops back without hits while CannotAction is
 * held. Time advances only when nothing is paused, or when this is a super action and the opponent
 * is not pausing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveAOE : HeroAction {
    /// <summary>
    /// Each layout integer is scaled by 0.01, so a stored 250 becomes 2.5.
    /// </summary>
    public float distance { get { return layout.GetInt("distance") * 0.01f; } }
    public float moveSpeed { get { return layout.GetInt("moveSpeed") * 0.01f; } }
    public float hitRadius { get { return layout.GetInt("hitRadius") * 0.01f; } }
    public float hitInterval { get { return layout.GetInt("hitInterval") * 0.01f; } }
    public Vector3 endPointOffset { get { return layout.GetVector3("endPointOffset"); } }
    private float _fxDelay { get { return layout.GetInt("fxDelay") * 0.01f; } }
    private float _moveAnimationDelay { get { return layout.GetInt("moveAnimationDelay") * 0.01f; } }

    protected override IEnumerator Attack(List<Hero> targets) {
        Log.Debug("=============>> do Action!!!");
        _isFacingRight = mHero.isFacingRight;
        Vector3 homePosition = mHero.matchObject.position;
        Vector3 toPosition;
        if (_isFacingRight) {
            // The end point is capped at the battlefield edge widened by endPointOffset.x. For
            // instance, with a half width of 10, zero offset, home x 8 and distance 5, the dash
            // ends at x 10.
            toPosition = new Vector3(Mathf.Min(homePosition.x + distance, GameConfig.BATTLE_WIDTH / 2 + endPointOffset.x), homePosition.y + endPointOffset.y, homePosition.z);
        } else {
            toPosition = new Vector3(Mathf.Max(homePosition.x - distance, -GameConfig.BATTLE_WIDTH / 2 - endPointOffset.x), homePosition.y + endPointOffset.y, homePosition.z);
        }

        //移动本体需要一点延时
        StartCoroutine(_MoveToTargetPosition(homePosition, toPosition));
        // This is the outbound time only. Normal mode doubles it for the return leg, while up
        // mode's rise and drop are not counted.
        float delay = Mathf.Abs(homePosition.x - toPosition.x) / moveSpeed;
        if (!layout.GetBool("isUpMode")) {
            delay *= 2;
        }
        delay += _moveAnimationDelay;
        yield return StartCoroutine(WaitForSuperAction(delay));
    }
    private IEnumerator _MoveToTargetPosition(Vector3 homePosition, Vector3 toPosition) {
        // The body starts moving only after fxDelay, and a forced quit during that wait ends the
        // coroutine before anything moves.
        yield return StartCoroutine(WaitForSuperAction(_fxDelay));
        if (forceQuit) {
            yield break;
        }

        //移动时使用特殊动画
        mHero.SetAnimation(mHeroAnimation);

        //先点到目标点
        float totalTime = Mathf.Abs(toPosition.x - homePosition.x) / moveSpeed;
        float time = 0;
        int hitTimes = 0;
        Vector3 from = homePosition;
        from.y += endPointOffset.y;        //本体的中心点，偏离到地面上去了
        if (layout.GetBool("isUpMode")) {
            // Up mode holds CannotAction for the whole move and removes it at the end, including
            // after a forced quit.
            mHero.AddEffect<CannotAction>();
        }

        while (!forceQuit && time < totalTime) {
            if (!isAnyPausing || isSuperAction && !isOppPausing) {
                // Time is scaled by the hero's animation speed, so a scale of 0.5 doubles the dash
                // duration.
                time += MatchManager.instance.deltaTime * mHero.animationTimeScale;
                mHero.matchObject.position = Vector3.Lerp(from, toPosition, time / totalTime);

                // The first hit fires on the first frame that advances, and later hits fire on
                // frames that cross the next multiple of hitInterval. With hitInterval 0.3 and a 1
                // second dash, hits land at 0, 0.3, 0.6 and 0.9.
                if (time >= hitTimes * hitInterval) {
                    hitTimes++;
                    _ApplyEffect();
                }
            }
            yield return null;
        }

        Log.Debug("=====1===>> " + homePosition + ", " + mHero.matchObject.position + ", " + forceQuit);

        if (!forceQuit) {
            if (layout.GetBool("isUpMode")) {
                mHero.SetAnimation(HeroAnimation.idle);
                yield return StartCoroutine(_DoUpModeBackAnimation(homePosition));
            }
            else {
                yield return StartCoroutine(_DoNormalModeBackAnimation(homePosition));
                if (!forceQuit) {
                    mHero.SetAnimation(HeroAnimation.idle);
                }
            }
        }

        // A forced quit keeps the current x and only restores the home height, so the hero can be
        // left away from home.
        if (forceQuit) {
            Log.Debug("====2====>> " + homePosition + ", " + mHero.matchObject.position + ", " + forceQuit);
            Vector3 pos = mHero.matchObject.position;
            pos.y = homePosition.y;
            mHero.matchObject.position = pos;
            Log.Debug("====3====>> " + homePosition + ", " + mHero.matchObject.position + ", " + forceQuit);
        }
        else {
            mHero.matchObject.position = homePosition;
        }

        if (layout.GetBool("isUpMode")) {
            Destroy(mHero.GetComponent<CannotAction>());
        }
    }
    private IEnumerator _DoNormalModeBackAnimation(Vector3 homePosition) {
        // Starts from wherever the outbound leg stopped. The hit counter restarts, so the return
        // leg also hits at once.
        Vector3 from = mHero.matchObject.position;
        Vector3 to = homePosition;
        to.y += endPointOffset.y;        //本体的中心点，偏离到地面上去了
        float totalTime = Mathf.Abs(from.x - homePosition.x) / moveSpeed;
        float time = 0;
        int hitTimes = 0;
        while (!forceQuit && time < totalTime) {
            if (!isAnyPausing || isSuperAction && !isOppPausing) {
                time += MatchManager.instance.deltaTime * mHero.animationTimeScale;
                mHero.matchObject.position = Vector3.Lerp(from, to, time / totalTime);
                if (time >= hitTimes * hitInterval) {
                    hitTimes++;
                    _ApplyEffect();
                }
            }
            yield return null;
        }
    }
    private void _ApplyEffect() {
        if (mHero.dotaProxy.isReplay) {//回放不计算
            return;
        }
        List<Hero> targets = new List<Hero>();
        for (int i = 0; i < Hero.allHeros.Count; i++) {
            Hero hero = Hero.allHeros[i];
            // Range is the x distance only, strictly inside hitRadius; legality is left to
            // actionTarget.
            if (Mathf.Abs(hero.position.x - mHero.position.x) < hitRadius && actionTarget.IsLegalTarget(hero)) {
                targets.Add(hero);
            }
        }
        MatchManager.instance.match.PushEffects(this, targets, 100, mHero.randomIndex);
    }
    private IEnumerator _DoUpModeBackAnimation(Vector3 homePosition) {
        Vector3 from = mHero.matchObject.position;
        Vector3 toUp = from;
        // The drop starts from home raised by upOffset, so at the top of the rise the hero jumps
        // sideways to above home, then descends over downTime.
        Vector3 toDrop = homePosition;
        toUp.y += layout.GetInt("upOffset") * 0.01f;
        toDrop.y += layout.GetInt("upOffset") * 0.01f;
        float upTime = layout.GetInt("upTime") * 0.01f;
        float time = 0;
        while (!forceQuit && time < upTime) {
            if (!isAnyPausing || isSuperAction && !isOppPausing) {
                time += MatchManager.instance.deltaTime * mHero.animationTimeScale;
                mHero.matchObject.position = Vector3.Lerp(from, toUp, time / upTime);
            }
            yield return null;
        }
        if (forceQuit) {
            yield break;
        }

        mHero.matchObject.position = toDrop;
        float downTime = layout.GetInt("downTime") * 0.01f;
        time = 0;
        while (!forceQuit && time < downTime) {
            if (!isAnyPausing || isSuperAction && !isOppPausing) {
                time += MatchManager.instance.deltaTime * mHero.animationTimeScale;
                mHero.matchObject.position = Vector3.Lerp(toDrop, homePosition, time / downTime);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Set from the hero's facing at the start of Attack and read only there.
    /// </summary>
    private bool _isFacingRight;
}
