/*
 * Runs the game screen's frame loop and drawing. Update calls _update once per frame, twice when
 * the game screen is open with save flag ints[1] set to 1, and 60 or 400 times while debug keys
 * are held. A pending touch skip cuts that back to one step. Any step that pushes a form ends the
 * loop, and a requested autosave runs once afterwards. Draw keeps the scale in range, renders the
 * map layer offscreen, and then lays the interface over it.
 */
using System;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.common.cfg;
using main;

/// <summary>ゲーム画面クラス</summary>
namespace form {
    public partial class GameForm : MyFormBase {

        public override bool Update() {
            base.Update();
            // In trial builds the system save's ints[12] is forced to 1 on every Update where it
            // differs.
            if (kairo.common.cfg.Config.TRIAL_VERSION && GameForm.apdat_.sysSave_.ints[12] != 1) {
                GameForm.apdat_.sysSave_.ints[12] = 1;
            }

            int loopFrame = 1;
            if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0 &&
                GameForm.apdat_.save_.ints[1] == 1) {
                loopFrame = 2;
            }
            // Entering debug fast-forward also sets ModeFormZenkai to -1.
            if (kairo.common.cfg.Config.DEBUG && this.canvas_.CheckKeyState(16)) {
                GameForm.ModeFormZenkai = -1;
                loopFrame = 60;
                if (this.canvas_.CheckKeyState(32)) {
                    loopFrame = 400;
                }
            }

            // The flag is read and cleared together, so a skip limits only this one Update to a
            // single step, overriding both double speed and debug speed.
            bool touchSkip = touchSkip_;
            touchSkip_ = false;
            if (touchSkip) {
                loopFrame = 1;
            }
            for (int i = 0; i < loopFrame; i++) {
                _update(i);
                // A step that opened a form ends the frame: double speed is for the game screen alone.
                if (Top != this) break;
            }
            // Saving here, after the loop, writes once however many steps asked for it.
            if (autoSave_) {
                GameForm.apdat_.SaveGame(true);
                autoSave_ = false;
            }
            return true;
        }

        private bool _update(int frameCount) {
            VIEW_W = view_.GetGameWidth();
            VIEW_H = view_.GetGameHeight();

            // dialog_ is cleared before the reply dialog is pushed, so each result is answered
            // once: 0 gives the first message, any other value the second. MainProcess is skipped
            // for that step.
            if (dialog_ != null) {
                int result = dialog_.result_;
                dialog_ = null;
                if (result == 0) {
                    return Push(SubForm.MakeDialog(GameForm.LT("『はい』が選ばれました")));
                }
                return Push(SubForm.MakeDialog(GameForm.LT("『いいえ』が選ばれました")));
            }

            // ゲームBGM
            GameForm.apdat_.PlayBgm(GameForm.SoundBGM);
            // This wraps to 0 before overflowing: for example, frame_ = int.MaxValue - 1 becomes
            // int.MaxValue % int.MaxValue = 0.
            frame_ = (frame_ + 1) % int.MaxValue;

            // メインプロセス
            try {
                // Exceptions are only logged, so soft labels and form transitions still run this
                // step.
                MainProcess(frameCount);
            } catch (Exception e) {
                if (kairo.common.cfg.Config.PRINT) Log.Info("GameForm_update \n" + errorFunc_ + " " + e.ToString(), null);
            }

            // このフレーム直後のキー操作用のソフトラベル変更処理
            SoftKeyChange();
            SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
            canvas_.UpdateSoftLabel();

            // ゲーム画面から他の画面への遷移
            if (ModeForm != 0 || ModeMenu != 0) {
                // The soft labels are blanked before SubForm(9) takes the top, and they stay blank
                // until game code sets them again.
                SoftLabelTemp1 = " ";
                SoftLabelTemp2 = " ";
                return Push(new SubForm(9));
            }

            return true;
        }

        public override void Draw(Graphics g) {
            base.Draw(g);
            VIEW_W = view_.GetGameWidth();
            VIEW_H = view_.GetGameHeight();

            // 拡大率を範囲内に収める
            int newScale = AppData.Clamp(scale_, GetScaleMin(), GetScaleMax() + PINCH_SCALE_PADDING);
            if (newScale != scale_) {
                SetScale(newScale);
            }

            // The map layer (map, buildings, people, balloons, the build cursor and the path's end
            // KentikuX2/KentikuY2) goes into the offscreen, which _draw then puts under the interface.
            if (offGameScreen_ == null) {
                offGameScreen_ = new kairo.unity.graphics.Offscreen();
            }
            RenderGameScreen(g, offGameScreen_);

            _draw(g);

            // デバッグ用コマンド
            if (kairo.common.cfg.Config.DEBUG_CMD) {
                if (DM_On[0] == 1) g.SetColor(30, 30, 255);
                if (DM_On[1] == 1) g.SetColor(30, 30, 255);
            }
        }

        public void ResetOffscreen() {
            resetOffscreen_ = true;
        }
        public void ResetOffscreenImage() {
        }

        /// <summary>
        /// Debug overlay: white ticks at y 0, 240 and the bottom edge, plus the scale and both size
        /// readings in blue.
        /// </summary>
        public void _drawOrigin(Graphics g) {
            // 画面端の点検用線引き
            g.SetColor(255, 255, 255);
            g.FillRect(0, 0, 12, 1);
            g.DrawString("0", 16, 0);
            g.FillRect(0, 240, 12, 1);
            g.DrawString("240", 16, 240);
            g.FillRect(0, view_.GetGameHeight() - 1, 12, 1);
            g.DrawString("view_.getGameHeight()-1", 16, view_.GetGameHeight(), 64);
            g.FillRect(view_.GetGameWidth() - 12, GetGameHeight() - 1, 12, 1);
            g.DrawString("getGameHeight()-1", view_.GetGameWidth(), GetGameHeight(), 68);
            // スケール表示
            g.SetColor(0, 0, 255);
            g.DrawString(scale_ + "%", view_.GetGameWidth(), 36, 4);
            g.SetColor(0, 0, 255);
            g.DrawString("getGameWidth() " + GetGameWidth() + "," + GetGameHeight(), view_.GetGameWidth(), 81, 4);
            g.DrawString("VIEW_W, VIEW_H " + VIEW_W + "," + VIEW_H, view_.GetGameWidth(), 96, 4);
        }
    }
}
