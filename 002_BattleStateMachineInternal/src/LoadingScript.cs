using UnityEngine;
using System.Collections;

public sealed class LoadingScript : MonoBehaviour
{
	/// <summary>
	/// 文字列一文字分のPrefab
	/// </summary>
	[SerializeField]
	private GameObject originalLabel;

	/// <summary>
	/// 文字列分格納するもの
	/// </summary>
	[SerializeField]
	private Transform[] labels;

	/// <summary>
	/// 文字速度
	/// </summary>
	[SerializeField]
	private float speed = 160;

	/// <summary>
	/// 文字のひかり差
	/// </summary>
	[SerializeField]
	private float deltaTime = 30;

	/// <summary>
	/// 文字列の長さ
	/// </summary>
	int stringSize;

	Coroutine coroutine;

	Vector3 firstPos;



	/// <summary>
	///  初期化
	/// </summary>
	public void Initialize(string word)
	{
		stringSize = word.Length;
		firstPos = originalLabel.transform.localPosition;
	}

	/// <summary>
	/// ローディングを開始する
	/// </summary>
	public void StartLoading()
	{
		coroutine = StartCoroutine(RunLoading());
	}

	/// <summary>
	///  ローディングを止める
	/// </summary>
	public void StopLoading()
	{
		if (coroutine != null)
		{
			StopCoroutine(coroutine);
			coroutine = null;
		}
	}

	/// <summary>
	///  ローディング
	/// </summary>
	IEnumerator RunLoading()
	{
		while (true)
		{
			// Real time keeps the wave moving when timeScale is 0. At speed 160 one cycle takes
			// 360/160 = 2.25 s.
			float rad = ((Time.realtimeSinceStartup * speed) % 360);

			// Initialize must run first, and labels needs at least stringSize entries.
			for (int i = 0; i < stringSize; i++)
			{
				// Each letter trails the previous one by deltaTime degrees, so the letters rise
				// one after another in a wave; the negative half is clamped so letters only rise
				// above their rest height and never sink.
				float yPos = Mathf.Sin((rad - (i * deltaTime)) * Mathf.Deg2Rad) * firstPos.y;

				if (yPos < 0)
				{
					yPos = 0;
				}

				labels[i].localPosition = new Vector3(labels[i].localPosition.x, yPos + firstPos.y, -1);
			}

			yield return null;
		}
	}
}
