/*
 * Cycles through the text labels while running is set. The first pass starts 2 seconds after
 * Begin, and later passes repeat after a random 4 to 8 seconds until End is called.
 */
using UnityEngine;
using calvovo;

public class BoostMessagesScript : MonoBehaviour
{
		const float delayBetweenLabels = 0.8f;
		const float labelTime = 0.6f;

		public TextMesh[] labels;
		/// <summary>
		/// finished is true only when no pass is pending. This stops a Begin during a pending pass
		/// from starting a second one.
		/// </summary>
		bool running, finished = true;

		public void Begin()
		{
				Tool.Log("BoostMessageScript.Begin()");
				if (running) return;
				running = true;
				if (finished)
				{
						ShowLabels(2);
						finished = false;
				}
		}
		public void End()
		{
				Tool.Log("BoostMessageScript.End()");
				running = false;
		}

		void ShowLabels(float delay)
		{
				ObjectController.Default.CallBack(gameObject, "ShowLabel", 0, delay);
		}
		void ShowLabel(int labelIndex)
		{
				// With skipAnim set, ShowLabel recurses straight through every label without
				// fading.
				bool skipAnim = true;
				if (!skipAnim)
				{
						labels[labelIndex].gameObject.SetActive(true);
						iTween.FadeUpdate(labels[labelIndex].gameObject, 0, 0);
						iTween.FadeTo(labels[labelIndex].gameObject, 1, labelTime);
						iTween.FadeTo(labels[labelIndex].gameObject, iTween.Hash("alpha", 0f, "delay", labelTime + 0.1f, "time", 1f, "oncompletetarget", gameObject, "oncomplete", "HideLabel", "oncompleteparams", labelIndex));
				}

				// After the last label, another pass is scheduled if still running. Otherwise
				// finished is set, so the next Begin starts again from the first label.
				if (labelIndex < labels.Length - 1)
				{
						if (skipAnim)
								ShowLabel(labelIndex + 1);
						else
								ObjectController.Default.CallBack(gameObject, "ShowLabel", labelIndex + 1, delayBetweenLabels);
				}
				else
				{
						if (running)
						{
								ShowLabels(Random.Range(4f, 8f));
						}
						else
						{
								finished = true;
						}
				}
		}
		void HideLabel(int labelIndex)
		{
				labels[labelIndex].gameObject.SetActive(false);
		}
}
