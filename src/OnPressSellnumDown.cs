/*
 * While this object is held down, ShowSell's SellNumDown runs every 0.05 seconds after a
 * one-second delay; releasing stops all of this behaviour's coroutines.
 */
using System.Collections;
using UnityEngine;

public class OnPressSellnumDown : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnPress(bool Pressed)
	{
		if (Pressed)
		{
			base.StartCoroutine(this.Press());
		}
		else
		{
			base.StopAllCoroutines();
		}
	}

	private IEnumerator Press()
	{
		yield return new WaitForSeconds(1f);
		for (;;)
		{
			yield return new WaitForSeconds(0.05f);
			ShowSell.Instance().SellNumDown(null);
		}
	}

	private void Update()
	{
	}
}
