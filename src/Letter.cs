/*
 * Drives one letter tile: a child "letter" sprite picked from letterSprites and a background
 * sprite. The background goes from default to active on the first setHit, then to correct or wrong
 * via setCorrect, which also tints any associated Link. Once the tile's x reaches deleteLimit,
 * Update reports it to GameCreation and disables the component, so the report happens once until
 * Reset or tutorialReset enables it again. Both resets restore the default look and destroy the
 * Link, as does destroying the tile.
 */
using UnityEngine;

public class Letter : MonoBehaviour {
	bool hasBeenHit = false;
	public string startingletter;
	public Link associatedLink = null;
	SpriteRenderer background = null;
	SpriteRenderer letterSpriteRenderer = null;

	public Sprite[] letterSprites;
	string letter = "A";
	public Sprite defaultBackground;
	public Sprite wrongBackground;
	public Sprite activeBackground;
	public Sprite correctBackground;
	public bool isAllUsedUp;
	public int row;
	public int col;
	public bool isRandom = true;
	public float speed;
	Animator animator;
	// Use this for initialization
	void Start () {
		if (startingletter != null && startingletter != string.Empty) {
			setLetter (startingletter);
		}
	}

	SpriteRenderer getBackgroundComponent(){
		if (background == null) {
			background = GetComponent<SpriteRenderer> ();
		} 

		return background;
	}

	SpriteRenderer getLetterComponent(){
		if (letterSpriteRenderer == null) {
			letterSpriteRenderer = this.transform.Find ("letter").gameObject.GetComponent<SpriteRenderer> ();
		}

		return letterSpriteRenderer;
	}

	// Update is called once per frame
	public float deleteLimit = 51f;
	public int counterMax = 300;
	void Update () {
		if(this.transform.position.x <= deleteLimit){
			FindObjectOfType<GameCreation> ().letterRemoved (this);
			this.enabled = false;
		}
	}

	void OnDestroy(){
		if (associatedLink != null) {
			Destroy (associatedLink.gameObject);
		}
	}

	public void setLetter(string newLetter){
		letter = newLetter.ToUpper(); 
		// letterSprites must hold one sprite per entry of Constants.ALPHABET in the same order,
		// since the index found there picks the sprite; lower-case input such as "q" is matched as
		// "Q".
		int letterPosition = System.Array.IndexOf(Constants.ALPHABET, letter);
		getLetterComponent().sprite = letterSprites[letterPosition];
	}

	public string getLetter(){
		return letter;
	}

	public void setHit(bool isHit){
		// isAllUsedUp lets only the first hit after a reset count: later calls change nothing and
		// play no click.
		if (!isAllUsedUp) {
			hasBeenHit = isHit;
			getBackgroundComponent().sprite = activeBackground;
			getLetterComponent().color = Color.white;
			isAllUsedUp = true;
			SoundManager.PlaySound ("click");
		}
	} 

	public bool getHit(){
		return hasBeenHit;
	}

	public void setCorrect(bool isCorrect){
		if (isCorrect) {
			SoundManager.PlaySound("correct");
			getBackgroundComponent().sprite = correctBackground;
			if(associatedLink != null){
				associatedLink.SetColor(Constants.COLOR_CORRECT);
			}
		} else {
			SoundManager.PlaySound("wrong");
			getBackgroundComponent().sprite = wrongBackground;
			if(associatedLink != null){
				associatedLink.SetColor(Constants.COLOR_WRONG);
			}
		}

		getLetterComponent ().color = Color.white;
	}

	public void tutorialReset(){
		this.enabled = true;
		isAllUsedUp = false;
		hasBeenHit = false;
		getBackgroundComponent().sprite = defaultBackground;
		getLetterComponent().color = Color.black;
		if (associatedLink != null) {
			Destroy (associatedLink.gameObject);
		}
	}

	/// <summary>
	/// Unlike tutorialReset, this also clears row, col and isRandom.
	/// </summary>
	public void Reset(){
		this.enabled = true;
		isAllUsedUp = false;
		row = 0;
		col = 0;
		isRandom = true;
		hasBeenHit = false;
		getBackgroundComponent().sprite = defaultBackground;
		getLetterComponent().color = Color.black;
		if (associatedLink != null) {
			Destroy (associatedLink.gameObject);
		}
	}

}
