// The start: does the engine's part for FBItem, as the stand-in in stubs/ allows.
using UnityEngine;

FBItem item = new FBItem();
item.SendMessage("Start");
item.Advance(6f);
item.show();
item.SendMessage("OnGUI");
//a click on the coins picture
Input.mousePosition = new Vector3(540, 300, 0);
// The y of 300 counts from the bottom, so it is 420 from the top, inside the picture drawn from
// 139 to 490.
Input.buttonUp = 0;
item.SendMessage("Update");
//the Java side answers after an ad
item.onad_success();
Console.WriteLine("coins " + DataBaseManagement.instance.totalCoins + ", diamonds " + DataBaseManagement.instance.totalDiamonds);
