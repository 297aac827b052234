/*
 * Handles one slicer button in a shop where slicers are bought with points and one is selected.
 * The button's behaviour depends on the GameObject's name: rabbit, cat, fire or lightning, with
 * any other name treated as spark. State lives in text files in the persistent data folder: the
 * point balance, one yes or no unlock flag per paid slicer, and the selected slicer's name. A
 * click on a locked slicer charges its price when the balance covers it, sets its flag to yes and
 * selects it; a click on an unlocked one only selects it. Selecting writes the name file and calls
 * a check method that shows one check mark and hides the others.
 */
using System.IO;
using UnityEngine;

public class slicerSelectionCS : MonoBehaviour {

	/// <summary>
	/// The literal /slicerTxt.txt used in OnClick names this same file.
	/// </summary>
	private string slicerFile = "/slicerTxt.txt";
	/// <summary>
	/// This is the same balance file that chibiKing charges 180 points from; it holds one number
	/// per line and the last line counts.
	/// </summary>
	private string filePath = "/pointTxt.txt";

    /// <summary>
    /// These atlases make each check mark visible; assigning null to a sprite's atlas hides it.
    /// </summary>
    public UIAtlas catCheck;
    public UIAtlas rabbitCheck;
    public UIAtlas lightningCheck;
    public UIAtlas fireCheck;

    public UIAtlas sparkCheck;

    /// <summary>
    /// Found by tag in Start; each must have a child named checkMark carrying a UISlicedSprite, or
    /// the check methods fail.
    /// </summary>
    private GameObject _catCheck;
    private GameObject _rabbitCheck;
    private GameObject _lightningCheck;
    private GameObject _fireCheck;
    private GameObject _sparkCheck;
    
    float slicerCost;
    /// <summary>
    /// Stored as float, so the int from ReadFile is widened on read and written back through
    /// float's ToString.
    /// </summary>
    float playerBalance;

    private string slicerName;
    bool slicerFirstTime;
    string slicerState;

    /// <summary>
    /// Holds the last number ReadFile parsed; an empty balance file returns whatever value this
    /// already holds.
    /// </summary>
    public int readPoints;


    
    /// <summary>
    /// Marks every slicer already bought as Opened when the scene starts; spark has no flag file
    /// and is not marked here.
    /// </summary>
    void Start()
    {
        _catCheck = GameObject.FindGameObjectWithTag("cat");
        _rabbitCheck = GameObject.FindGameObjectWithTag("rabbit");
        _lightningCheck = GameObject.FindGameObjectWithTag("lightning");
        _fireCheck = GameObject.FindGameObjectWithTag("fire");
        _sparkCheck = GameObject.FindGameObjectWithTag("spark");

        // OnClick reads the balance again before spending, so this value is not used for
        // purchases.
        playerBalance = ReadFile(filePath);
        // Only a flag file whose last line starts with yes counts as bought.
        if (name == "rabbit" && ReadSlicerFile("/rainbowSlicerTxt.txt").StartsWith("yes"))
        {
            transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
        }
        if (name == "cat" && ReadSlicerFile("/catSlicerTxt.txt").StartsWith("yes"))
        {
            transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
        }
        if (name == "fire" && ReadSlicerFile("/fireSlicerTxt.txt").StartsWith("yes"))
        {
            transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
        }
        if (name == "lightning" && ReadSlicerFile("/lightningSlicerTxt.txt").StartsWith("yes"))
        {
            transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
        }
    }

    void OnClick()
    {
        // Reread on every click so that a balance changed elsewhere, for example by chibiKing's
        // charge, is current.
        playerBalance = ReadFile(filePath);

        if (name == "rabbit")
        {
                // A missing flag file reads as no, so a slicer not yet bought goes through this
                // purchase branch.
                if (ReadSlicerFile("/rainbowSlicerTxt.txt").StartsWith("no"))
                {
	                Debug.Log("no means closed");

                    // Rabbit costs 1200: a balance of 1500 becomes 300 and is saved; below 1200
                    // the click does nothing and gives no feedback.
                    if (playerBalance >= 1200)
                    {
                        playerBalance = playerBalance - 1200;
                        // Whole-number prices keep the float balance whole, so ToString writes a
                        // value such as 300 with no decimal point and int.Parse can read it back.
                        WriteFile(filePath, playerBalance.ToString());
                        // From now on this slicer takes the yes branch, which selects it without
                        // charging.
                        WriteFile("/rainbowSlicerTxt.txt", "yes");

                        transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
                        // slicerName records the choice in memory as well as in slicerTxt.
                        slicerName = "rabbit";
                    	

	                    WriteFile(slicerFile, "rabbit");


	                    // ReadSFile reads slicerTxt back only for logging, and it also overwrites
	                    // the slicerName field with what it reads.
	                    Debug.Log(ReadSFile(slicerFile)+"&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");


	                   

						checkRabbit();
						

                   
                    
                        
                    }

                }

               else if (ReadSlicerFile("/rainbowSlicerTxt.txt").StartsWith("yes"))
               {
	               

	                // The rabbit is already bought, so this reselects it at no cost.
	                transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
		          
	                slicerName = "rabbit";
	                WriteFile("/slicerTxt.txt", "rabbit");
	                


					 

					checkRabbit();


               }
            
                else if (ReadSlicerFile("/rainbowSlicerTxt.txt") == null)
                {
                    Debug.Log("null means closed");
                        
                    if (playerBalance >= 1200)
                    {
                        playerBalance = playerBalance - 1200;
                        WriteFile(filePath, playerBalance.ToString());
                    
                        WriteFile("/rainbowSlicerTxt.txt", "yes");

                        transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
                    
                        slicerName = "rabbit";
                        WriteFile(slicerFile, "rabbit");
                    


                        checkRabbit();



                    }
                    WriteFile("/rainbowSlicerTxt.txt", "no");
                }
        }






        
        else if (name == "cat")
        {
            // READ THE EXISTANCE OF THE FILE
                if (ReadSlicerFile("/catSlicerTxt.txt") != null)
                {
                    // READ THE CONTENT OF THE FILE
                    if (ReadSlicerFile("/catSlicerTxt.txt").StartsWith("no"))
                    {

                        // Cat costs 800: a balance of 1000 leaves 200, while a balance of 500
                        // leaves the cat locked and saves nothing.
                        if (playerBalance >= 800)
                        {
                            playerBalance = playerBalance - 800;
                            WriteFile(filePath, playerBalance.ToString());
                            
                            WriteFile("/catSlicerTxt.txt", "yes");

                            transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
                            
                            slicerName = "cat";
                           
                            WriteFile("/slicerTxt.txt", "cat");

                            

                            checkCat();
                            
                            
                        }
                        

                    }
                    else if (ReadSlicerFile("/catSlicerTxt.txt").StartsWith("yes"))
                    {
                        transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
                        
                        slicerName = "cat";
                        WriteFile("/slicerTxt.txt", "cat");
                        checkCat();
                        
                    }
                    
                }
                else
                {
                    WriteFile("/catSlicerTxt.txt", "no");

                }
                
        }

        else if (name == "fire")
        {
            // READ THE EXISTANCE OF THE FILE
            if (ReadSlicerFile("/fireSlicerTxt.txt") != null)
            {
                // READ THE CONTENT OF THE FILE
                if (ReadSlicerFile("/fireSlicerTxt.txt").StartsWith("no"))
                {

                    // Fire costs 750 and is charged the same way as cat.
                    if (playerBalance >= 750)
                    {
                        playerBalance = playerBalance - 750;
                        WriteFile(filePath, playerBalance.ToString());
                        
                        WriteFile("/fireSlicerTxt.txt", "yes");

                        transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
                        
                        slicerName = "fire";
                        
                        WriteFile("/slicerTxt.txt", "fire");
                        
                        
                        
                        checkFire();
                        
                    }
                    

                }
                else if (ReadSlicerFile("/fireSlicerTxt.txt").StartsWith("yes"))
                {
                    // Reselecting an owned fire slicer rewrites slicerTxt and moves the check
                    // mark, without touching the balance.
                    transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";

                    slicerName = "fire";
                    WriteFile("/slicerTxt.txt", "fire");
                    checkFire();
                    
                }
                
            }
            else
            {
                WriteFile("/fireSlicerTxt.txt", "no");
                
            }
            
        }
        
        else if (name == "lightning")
        {
            // READ THE EXISTANCE OF THE FILE
            if (ReadSlicerFile("/lightningSlicerTxt.txt") != null)
            {
                // READ THE CONTENT OF THE FILE
                if (ReadSlicerFile("/lightningSlicerTxt.txt").StartsWith("no"))
                {

                    // Lightning costs 470; a balance of exactly 470 is enough and leaves 0.
                    if (playerBalance >= 470)
                    {
                        playerBalance = playerBalance - 470;
                        WriteFile(filePath, playerBalance.ToString());
                        
                        WriteFile("/lightningSlicerTxt.txt", "yes");

                        transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";
                        
                        slicerName = "lightning";
                        
                        WriteFile("/slicerTxt.txt", "lightning");
                        
                        
                        
                        checkLightning();
                        
                    }
                    

                }
                else if (ReadSlicerFile("/lightningSlicerTxt.txt").StartsWith("yes"))
                {
                    transform.Find("openedUILabel").GetComponent<UILabel>().text = "Opened";

                    slicerName = "lightning";
                    WriteFile("/slicerTxt.txt", "lightning");
                    checkLightning();
                    
                }
                
            }
            else
            {
                WriteFile("/lightningSlicerTxt.txt", "no");
                
            }
            
        }
        else
        {
            // Any other name is the spark slicer, which is free and can be selected without an
            // unlock flag.
            WriteFile("/slicerTxt.txt", "spark");
            checkSpark();
        }

        

	

    }

    ////////// ACCESSING POINTS FILE ///////////////
    public int ReadFile(string filepathIncludingFileName)
    {
	    // A missing balance file counts as 0 points, so no paid slicer can be bought.
	    if (!File.Exists(Application.persistentDataPath + filepathIncludingFileName))
	    {
		    return 0;
	    }
	    StreamReader theReader = new StreamReader(Application.persistentDataPath + filepathIncludingFileName);
	  

	    string line = string.Empty;

	    do
	    {
		    line = theReader.ReadLine();
		    
		    if (line != null)
		    {
			    Debug.Log("line=" + line);
			    // int.Parse throws on a line that is not an integer; only the last line's value is
			    // returned.
			    readPoints = int.Parse(line);
			    
		    }

	    } while (line != null);

	    theReader.Close();
	   
	
	  
	    return readPoints;

    }


    ///////// ACCESSING SLICER FILE ////////////
    public string ReadSlicerFile(string filepathIncludingFileName)
    {
	    // A missing flag file reads as no, the locked state.
	    if (!File.Exists(Application.persistentDataPath + filepathIncludingFileName))
	    {
		    return "no";
	    }
	    StreamReader theReader = new StreamReader(Application.persistentDataPath + filepathIncludingFileName);
	  

	    string line = string.Empty;

	    do
	    {
		    line = theReader.ReadLine();
		    
		    if (line != null)
		    {
			    Debug.Log("line in slicer =" + line);
			    // Keeps the last line; StartsWith in the callers compares only that line.
			    slicerState = line;
			    
			    
		    }

	    } while (line != null);

	    theReader.Close();
	   
	    

	    // An empty file leaves slicerState as the previous read left it, or null on the first
	    // read, which becomes no.
	    if (slicerState == null)
	    {
		    slicerState = "no";

	    }

	    return slicerState;

    }

    public string ReadSFile(string filepathIncludingFileName)
    {
	    // There is no File.Exists check here; its only caller runs it right after WriteFile has
	    // created slicerTxt.
	    StreamReader theReader = new StreamReader(Application.persistentDataPath + filepathIncludingFileName);
	  

	    string line = string.Empty;

	    do
	    {
		    line = theReader.ReadLine();
		    
		    if (line != null)
		    {
			    Debug.Log("line in slicer =" + line);

			    slicerName = line;
			    
			    
		    }

	    } while (line != null);

	    theReader.Close();
	   
	    
	    
	    // Falls back to spark when nothing has ever been read or set; otherwise an empty file
	    // returns the slicerName already held.
	    if (slicerName == null)
	    {
		    slicerName = "spark";
		   
	    }
	    return slicerName;
	    
    }

    ////////////// WRITING ON FILE 
    public void WriteFile(string filepathIncludingFileName, string text)
    {
	    // Overwrites the whole file with one line, creating the file if it is missing.
	    StreamWriter theWriter = new StreamWriter(Application.persistentDataPath + filepathIncludingFileName);
	    theWriter.WriteLine(text);
	    theWriter.Flush();
	    theWriter.Close();

	   
    }


    //////// CHECKING THE SLICER //////////////

    public void checkRabbit()
    {
        // Each check method gives its own mark the atlas and nulls the other four, so exactly one
        // of the five marks is visible after any selection.
        _rabbitCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas =
            rabbitCheck;
        
        _catCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _fireCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _lightningCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _sparkCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;

        

    }
    public void checkCat()
    {
        _catCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas =
            catCheck;

        _rabbitCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _fireCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _lightningCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _sparkCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;



    }
    public void checkFire()
    {
        _fireCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas =
            fireCheck;

        _rabbitCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _catCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _lightningCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _sparkCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;



    }

    public void checkSpark()
    {
        // Spark's mark is shown for any button name other than the four paid slicers.
        _sparkCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas =
            sparkCheck;

        _fireCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _rabbitCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _catCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _lightningCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;

        

    }
    
    public void checkLightning()
    {
        // Called both after buying lightning and when reselecting it.
        _lightningCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas =
            lightningCheck;

        _fireCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _catCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _rabbitCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
        _sparkCheck.transform.Find("checkMark").GetComponent<UISlicedSprite>().atlas = null;
    }


}
