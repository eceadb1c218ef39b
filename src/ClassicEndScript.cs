/*
 * Builds the game-over summary. SetScore stores the score, orbs and rows, and Show schedules the
 * player list at 1.5 s, the score at 1.8 s, orbs at 2.6 s and rows at 3.5 s. Each delayed step
 * checks AppController.Default.IsAtGameOver when it runs.
 */
using UnityEngine;
using calvovo;

public class ClassicEndScript : MonoBehaviour
{
	public AudioClip orbShowEffect;
	public AppController appCtrl;
		public ObjectController objectCtrl;
		public ScoreScript orbsLabel;
		public ScoreScript rowsLabel;
		public BlastLabel endgameScoreLabel;
		public ScoresPanelScript scrollList;
		public GameObject scoreBubble;

		public AudioClip missionSound;

		bool ending;
		int score;
		int orbs;
		int rows;

		/// <summary>
		/// Reset clears orbs and rows but leaves score as it was.
		/// </summary>
		public void Reset()
		{
				orbs = 0;
				rows = 0;

				orbsLabel.Reset(orbs);
				rowsLabel.Reset(rows);

				endgameScoreLabel.Reset("");
		}

		/// <summary>
		/// Call SetScore before Show, because the delayed updates read these fields.
		/// </summary>
		public void SetScore(int score, int orbs, int rows)
		{
				this.score = score;
				this.orbs = orbs;
				this.rows = rows;
		}
		public void Show()
		{
				objectCtrl.CallBack(gameObject, "UpdateScore", 1.8f);
				objectCtrl.CallBack(gameObject, "UpdateOrbs", 2.6f);
				objectCtrl.CallBack(gameObject, "UpdateRows", 3.5f);
				scrollList.Show();
				objectCtrl.CallBack(gameObject, "UpdatePlayers", 1.5f);
		}

		void UpdateScore()
		{
		        // Skipped if the game has left game over before the delay ends.
		        if(!AppController.Default.IsAtGameOver)return;
				endgameScoreLabel.Show(Functions.ValueToScore(score), 0);
		}
		void UpdateOrbs()
		{
                // Outside game over, the counter is first reset to the value and then set anyway.
                if (!AppController.Default.IsAtGameOver)
                {
                    orbsLabel.Reset(orbs);
                }
				orbsLabel.Set(orbs);
		
	    }
		void UpdateRows()
		{
                if (!AppController.Default.IsAtGameOver)
                {
                    rowsLabel.Reset(rows);
                }
				rowsLabel.Set(rows);
		}
		void UpdatePlayers()
		{
		        if(!AppController.Default.IsAtGameOver)return;
				scrollList.Enable(true);
		}

		public int Score
		{
				get { return score; }
		}
}
