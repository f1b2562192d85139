/*
 * Builds the starting school map and its initial state for a new game. The map is chosen by
 * MapFieldPoint[MapFieldIndex]. Each of the values 0 to 4 has its own text of three run-length
 * layers, which are unpacked into MapIndex, MapData and MapTakasa; the same value then picks a
 * pointer position, a list of SimKentiku placements and preset KentikuEnabled and KentikuBillMax
 * entries. Walls and fences then go on every cell whose MapIndex is 1, one human is added to a
 * bill with a free slot, limits are raised from the bills placed, CheckSchool runs, bill names are
 * set, and the main mode is reset. All steps share static GameForm state, so later counts and
 * names depend on the bills placed earlier in the method.
 */
using System;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		public static void StartNewSchool()
		{
			// Runs before any map data is written, so nothing it does sees the new layers.
			GameForm.SeadonChange();
			string mapText;
			// Each branch holds three layers joined by "_". Each layer is a width and a height
			// followed by value,count pairs. Any value other than 0 to 4 falls through to the last
			// branch.
			if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 0)
			{
				mapText = "28,26,0,61,1,4,0,24,1,5,0,23,1,3,0,1,1,1,0,27,1,1,0,3,2,1,0,23,1,1,0,3,2,2,0,22,1,1,0,3,2,2,0,22,1,2,0,3,2,1,0,22,1,2,0,26,1,2,0,26,1,2,0,20,1,3,0,2,1,6,0,19,1,9,0,22,1,6,0,18,1,10,0,18,1,2,0,3,1,2,0,2,1,1,0,23,1,2,0,2,1,1,0,21,1,7,0,23,1,3,0,26,1,2,0,5,2,7,0,14,1,2,0,5,2,7,0,14,1,2,0,100_28,26,1,1,20,1,1,5,21,1,20,1,1,21,21,1,1,7,20,1,1,8,21,1,1,7,21,1,1,5,130,1,133,2,128,1,1,8,20,1,1,7,21,1,1,1,20,1,1,1,20,1,1,3,132,1,120,2,131,1,60,1,21,2,1,10,20,2,1,2,20,1,1,6,129,1,134,1,131,1,1,1,60,1,21,1,1,4,20,1,1,15,20,1,1,5,60,1,1,3,6,1,1,2,20,1,1,2,20,1,1,6,21,1,20,1,1,1,20,1,1,7,60,1,1,3,12,1,8,1,1,4,20,2,1,1,20,1,1,1,21,1,1,1,20,1,1,10,60,1,1,3,9,1,15,1,1,22,106,1,105,1,1,3,7,1,1,3,20,2,1,2,20,1,1,1,21,1,1,2,20,1,1,9,109,1,110,1,1,3,21,1,1,4,21,1,1,1,21,1,20,1,1,11,21,1,1,2,109,1,110,1,1,3,21,1,1,16,21,1,1,5,109,1,110,1,1,9,21,1,1,4,21,1,1,5,61,2,65,1,1,2,106,1,102,2,108,2,105,1,1,1,21,1,1,16,21,1,64,1,61,1,101,1,102,5,110,1,1,7,20,1,1,4,20,1,21,1,1,8,109,1,102,4,110,1,1,2,20,1,1,3,20,1,1,1,20,1,1,6,21,1,1,2,66,1,68,1,61,1,101,1,113,1,102,2,113,2,110,1,21,1,1,1,21,1,1,4,21,1,1,4,20,1,1,5,64,1,72,1,21,1,1,2,102,2,1,2,100,1,1,6,21,1,1,2,20,1,1,1,20,1,1,11,102,2,1,2,110,1,1,2,21,1,1,7,21,1,1,3,21,2,1,4,21,1,104,1,113,5,112,1,1,5,21,1,1,3,20,1,1,13,41,1,48,1,45,1,1,3,21,1,1,8,20,1,1,1,20,1,1,6,20,1,1,2,21,1,1,1,49,1,50,1,1,5,10,1,13,5,8,1,1,4,20,1,1,3,21,1,1,1,20,1,1,3,49,1,50,1,1,5,9,1,14,5,11,1,1,7,20,1,1,6,44,1,52,1,1,1,20,1,1,5,21,1,1,3,21,1,1,2,21,2,1,4,21,1,1,15,20,2,1,12,21,2,1,15,21,1,1,3,21,1,1,1,21,1,20,1,1,22,20,2,21,1_28,26,0,29,12,1,3,2,7,1,0,11,12,1,3,11,0,1,4,1,20,2,2,1,0,11,4,1,20,1,32,1,23,6,27,1,20,2,0,1,4,1,20,2,2,1,0,10,12,1,11,1,20,1,24,1,40,6,22,1,20,2,0,1,4,1,20,2,2,1,0,10,4,1,20,1,32,1,31,1,40,6,22,1,20,2,0,1,4,1,20,2,2,1,0,10,4,1,20,1,24,1,40,4,26,1,21,2,25,1,20,2,0,1,8,1,1,2,5,1,0,10,4,1,20,1,24,1,40,3,26,1,25,1,20,5,0,1,8,1,0,13,4,1,20,1,24,1,40,3,22,1,20,6,0,1,8,1,0,13,4,1,20,1,28,1,30,1,40,2,22,1,6,1,1,5,0,15,8,1,1,1,10,1,28,1,21,2,25,1,2,1,0,22,8,1,1,4,5,1,0,146,12,1,0,27,4,1,0,27,4,1,0,27,4,1,0,27,4,1,0,27,8,1,0,138_";
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 1)
			{
				mapText = "28,26,0,30,2,24,0,3,2,26,0,2,2,26,0,2,2,4,0,5,2,13,0,1,2,3,0,2,2,4,0,10,2,12,0,2,2,3,0,8,1,6,0,2,2,7,0,2,2,3,0,12,1,2,0,4,2,5,0,2,2,3,0,12,1,1,0,6,2,4,0,2,2,3,0,10,1,4,0,5,2,4,0,2,2,2,0,11,1,4,0,1,2,8,0,2,2,2,0,13,1,2,0,1,2,8,0,2,2,2,0,13,1,2,0,1,2,8,0,2,2,2,0,13,1,2,0,2,2,7,0,2,2,2,0,13,1,2,0,7,2,2,0,17,1,2,0,8,2,1,0,17,1,9,0,1,2,1,0,17,1,9,0,70,2,3,0,25,2,1,0,1,2,1,0,25,2,1,0,27,2,2,0,26,2,2,0,43_28,26,1,2,20,1,1,4,21,1,1,2,21,3,1,3,21,1,1,10,20,2,1,1,10,1,13,22,8,1,21,1,1,2,10,1,0,24,8,1,20,1,21,1,12,1,0,3,14,5,0,13,14,1,0,2,15,1,1,2,12,1,0,2,15,1,1,5,9,1,14,4,0,7,15,1,1,1,12,1,0,1,15,1,1,2,12,1,0,2,11,1,1,3,21,1,1,6,9,1,14,4,0,3,13,1,0,2,15,1,20,1,1,1,12,1,0,1,15,1,1,4,21,1,1,3,61,5,65,1,1,2,9,1,14,1,0,4,15,1,1,2,12,1,0,1,15,1,20,1,1,3,21,1,1,2,21,1,1,1,20,1,1,2,100,1,60,1,21,1,1,2,21,1,9,1,0,3,15,1,1,1,21,1,12,1,0,1,15,1,20,1,1,5,20,1,21,1,20,2,1,2,100,1,20,1,1,2,20,1,1,2,12,1,0,2,15,1,21,1,20,1,12,1,0,1,11,1,1,10,106,1,108,1,102,1,105,1,1,4,20,1,12,1,0,2,15,1,1,2,12,1,15,1,20,1,1,10,104,1,113,1,102,1,110,1,20,1,10,1,13,3,0,3,15,1,1,2,12,1,15,1,20,1,1,12,109,1,110,1,21,1,12,1,0,6,15,1,1,2,12,1,15,1,1,1,21,1,1,10,20,1,109,1,110,1,1,1,9,1,0,6,15,1,1,2,12,1,15,1,1,1,21,1,20,1,1,9,20,1,109,1,110,1,1,2,9,1,14,4,0,1,15,1,1,2,9,1,11,1,1,3,20,2,1,2,20,1,1,3,20,1,1,1,109,1,110,1,1,6,21,1,9,1,15,1,1,4,20,1,1,2,20,1,1,2,20,1,1,5,20,1,109,1,110,1,1,4,21,2,1,2,2,1,1,6,20,1,1,2,21,1,1,3,20,1,21,1,1,2,109,1,110,1,46,1,48,5,45,1,1,1,7,1,1,6,20,1,21,1,20,1,1,1,21,1,1,2,20,1,1,1,21,1,1,1,104,1,112,1,44,1,53,5,52,1,1,1,20,1,1,7,20,1,1,4,21,1,1,6,21,1,1,3,21,1,1,9,20,1,1,1,21,1,1,8,21,1,1,2,20,1,1,1,21,2,1,4,21,1,1,5,20,1,1,2,20,1,1,3,10,1,3,1,8,1,1,4,21,1,1,1,21,1,1,2,21,1,1,2,20,2,1,8,20,1,1,1,20,1,2,1,1,1,7,1,1,7,21,1,1,8,21,1,1,1,20,4,21,1,1,1,21,1,2,1,1,1,21,1,1,1,20,1,1,7,21,1,1,13,21,1,1,1,12,1,8,1,1,4,21,1,1,2,20,1,1,2,20,1,1,7,20,1,1,3,20,1,1,1,21,1,20,1,9,1,11,1,20,1,21,1,1,12,21,1,1,5,20,1,1,2,20,2,1,6,21,1,1,3,21,1,1,3,21,1,1,3_28,26,0,513,12,1,3,5,7,1,0,21,4,1,20,5,2,1,0,21,4,1,20,5,2,1,0,21,4,1,20,5,2,1,0,21,4,1,20,5,2,1,0,21,4,1,20,5,2,1,0,21,8,1,1,5,5,1,0,40_";
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 2)
			{
				mapText = "28,26,0,44,2,10,0,18,2,11,0,6,1,1,0,27,1,4,0,27,1,1,0,1,1,1,0,1,1,3,0,21,1,7,0,21,1,4,0,2,1,1,0,16,1,6,0,5,1,1,0,16,1,9,0,24,1,4,0,24,1,5,0,27,1,1,0,27,1,1,0,187,2,1,0,27,2,2,0,26,2,2,0,106_28,26,1,18,20,1,21,1,1,9,20,1,1,8,20,1,1,5,10,1,13,8,8,1,1,14,20,1,21,1,1,2,9,1,14,9,5,1,1,3,20,1,1,2,60,1,1,21,20,2,1,2,20,1,1,1,64,1,61,2,65,1,1,17,20,1,1,5,21,1,1,3,60,1,1,1,100,1,1,1,106,1,108,1,105,1,20,1,1,1,21,1,1,4,21,1,1,1,21,1,1,6,20,1,1,4,106,1,108,1,102,1,108,1,113,2,110,1,1,3,21,1,1,7,20,1,1,9,104,1,113,2,112,1,1,2,100,1,21,1,1,3,21,1,1,5,20,1,21,1,1,4,46,1,48,4,52,1,1,5,100,1,21,1,1,5,20,1,1,1,20,1,1,7,44,1,53,3,52,1,66,1,68,2,65,1,1,8,20,1,1,15,69,1,62,2,70,1,21,1,1,3,20,1,21,1,1,3,20,1,1,1,20,2,1,6,20,1,1,4,64,1,73,3,65,1,1,3,21,1,20,1,1,16,20,2,1,4,60,1,1,11,21,1,20,1,1,6,20,1,21,1,1,1,20,1,1,4,60,1,1,6,20,1,1,2,21,1,1,4,20,1,1,23,21,1,1,3,21,1,1,11,20,1,1,7,21,1,1,12,20,1,1,1,21,1,1,7,20,1,1,10,20,1,1,1,21,1,1,1,20,1,1,4,20,1,21,1,1,4,20,1,1,14,21,1,1,6,21,1,1,7,21,1,1,6,21,1,1,10,20,1,1,1,21,1,1,5,20,1,1,4,21,1,1,5,20,1,1,8,6,1,1,2,20,1,1,3,20,1,1,8,21,1,1,2,21,1,1,8,12,1,8,1,1,3,20,1,1,1,21,1,1,1,20,1,21,1,1,4,20,1,1,7,20,1,1,3,20,1,9,1,11,1,1,3,21,1,1,3,21,1,1,12,20,1,1,4,21,1,1,8,21,1,1,2,20,1,1,1,21,1,1,3,21,1,1,4,21,3,1,6,21,1,1,10,21,1,1,2,21,1,1,15,21,1,1,11,21,1,1,6_28,26,0,464,12,1,3,5,7,1,0,21,4,1,20,5,2,1,0,21,4,1,20,5,2,1,0,21,4,1,20,5,2,1,0,21,8,1,1,1,10,1,20,3,2,1,0,23,8,1,1,3,5,1,0,117_";
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 3)
			{
				mapText = "28,26,0,143,1,8,0,20,1,8,0,25,1,1,0,27,1,1,0,2,1,1,0,24,1,4,0,24,1,4,0,24,1,1,0,2,1,1,0,21,1,4,0,2,1,1,0,24,1,4,0,24,1,2,0,326_28,26,20,1,1,4,20,1,1,3,21,1,1,3,21,1,20,1,1,12,21,1,1,6,21,1,1,2,21,1,1,1,21,1,1,3,21,1,1,1,21,1,1,11,21,1,20,1,1,2,21,1,1,3,21,1,1,3,21,1,1,9,20,1,1,4,21,1,1,4,20,3,1,1,20,1,1,6,20,2,1,3,21,1,1,12,21,1,20,1,1,6,21,1,20,1,1,1,20,1,21,1,1,1,21,1,1,5,21,1,1,4,46,1,48,6,45,1,1,4,20,1,1,4,20,1,1,10,44,1,53,6,52,1,1,21,20,1,1,3,60,1,1,2,21,1,1,3,20,1,21,2,1,4,20,1,21,1,1,1,21,1,1,2,20,1,1,7,60,1,1,2,100,1,20,1,1,1,20,1,1,3,21,1,1,13,20,1,21,1,1,2,60,1,106,1,108,1,110,1,1,11,20,1,21,1,1,2,20,1,1,5,21,1,1,2,60,1,104,1,113,1,110,1,1,5,21,1,1,3,21,2,20,1,1,3,20,1,1,2,21,1,1,5,60,1,1,2,100,1,1,18,20,1,1,2,61,3,72,1,1,2,100,1,1,6,20,1,1,8,20,1,21,1,1,4,20,1,1,2,130,1,128,1,101,1,112,1,21,1,1,23,129,1,131,1,1,6,20,1,1,10,21,1,1,1,21,1,1,5,21,1,1,1,20,1,1,6,20,1,1,11,21,1,20,1,1,7,20,1,1,2,21,1,20,1,1,3,20,4,1,5,21,1,1,3,20,1,1,11,20,1,1,8,21,2,1,7,21,1,20,1,1,6,20,1,1,3,20,1,1,1,21,1,1,10,20,1,1,6,21,1,1,7,20,1,1,4,21,1,1,2,21,2,1,1,21,1,20,1,1,7,21,1,1,14,20,1,1,17,21,1,1,2,20,1,1,2,20,2,1,3,20,1,1,10,21,2,1,3,20,1,1,7,20,1,1,9,20,1,1,7,21,1,1,28,21,2,1,1,20,1,1,10,20,1,21,1,20,1,1,7,20,1,21,1,1,4,21,1,1,1,20,1,1,1,20,1,1,2,21,1,20,1,1,4,21,1,1,1_28,26,0,29,12,1,3,24,7,1,0,2,4,1,20,24,2,1,0,2,4,1,20,5,6,1,1,7,10,1,20,1,6,1,1,3,10,1,20,4,2,1,0,2,4,1,20,2,6,1,1,2,5,1,0,7,4,1,20,1,2,1,0,3,8,1,1,1,10,1,20,2,2,1,0,2,4,1,20,2,2,1,0,10,4,1,20,1,2,1,0,5,4,1,20,2,2,1,0,2,4,1,20,2,2,1,0,10,4,1,20,1,2,1,0,5,4,1,20,2,2,1,0,2,4,1,20,2,2,1,0,10,4,1,20,1,2,1,0,5,8,1,1,2,5,1,0,2,4,1,20,2,9,1,3,2,7,1,0,7,4,1,20,1,2,1,0,11,4,1,20,5,2,1,0,7,4,1,20,1,2,1,0,11,4,1,32,1,23,1,27,1,20,2,2,1,0,7,4,1,20,1,2,1,0,11,4,1,24,1,40,1,29,1,27,1,20,1,2,1,0,7,4,1,20,1,2,1,0,11,4,1,24,1,40,2,22,1,20,1,2,1,0,7,4,1,20,1,2,1,0,11,4,1,24,1,40,2,22,1,20,1,2,1,0,7,4,1,20,1,2,1,0,11,4,1,24,1,40,2,22,1,20,1,2,1,0,7,4,1,20,1,2,1,0,11,4,1,24,1,40,2,22,1,20,1,2,1,0,7,4,1,20,1,2,1,0,11,4,1,28,1,21,2,25,1,6,1,5,1,0,7,4,1,20,1,9,1,3,4,7,1,0,6,4,1,20,2,6,1,1,1,5,1,0,8,4,1,20,6,2,1,0,6,4,1,20,2,2,1,0,10,4,1,32,1,23,3,27,1,20,1,9,1,7,1,0,5,4,1,20,2,2,1,0,10,4,1,24,1,40,3,29,1,23,1,27,1,2,1,0,5,4,1,20,2,9,1,7,1,0,9,4,1,24,1,40,5,22,1,2,1,0,5,4,1,20,3,9,1,3,9,11,1,24,1,40,5,22,1,2,1,0,5,4,1,20,14,24,1,40,5,22,1,2,1,0,5,4,1,20,14,28,1,21,5,25,1,2,1,0,5,8,1,1,21,5,1,0,32_";
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 4)
			{
				mapText = "28,26,0,58,1,5,0,23,1,2,0,2,1,1,0,3,1,2,0,18,1,5,0,3,1,2,0,19,1,1,0,2,1,1,0,3,1,2,0,19,1,1,0,2,1,1,0,3,1,2,0,19,1,1,0,2,1,8,0,16,1,2,0,6,1,2,0,18,1,6,0,2,1,2,0,3,1,1,0,14,1,1,0,4,1,1,0,2,1,2,0,3,1,1,0,14,1,1,0,4,1,9,0,14,1,1,0,4,1,9,0,19,1,9,0,99,1,5,0,23,1,1,0,3,1,1,0,23,1,1,0,3,1,1,0,23,1,2,0,2,1,1,0,24,1,4,0,132_28,26,21,1,1,6,21,1,1,1,20,1,1,7,21,1,1,1,20,1,1,3,21,2,1,17,20,1,1,4,21,1,1,5,20,1,1,3,20,1,130,1,133,1,123,2,128,1,1,5,21,1,1,4,20,1,1,2,21,1,1,9,132,1,131,1,1,2,127,1,1,3,46,1,45,1,1,1,21,1,1,1,21,1,1,14,127,1,66,1,61,2,65,1,1,3,49,1,50,1,20,2,1,6,21,1,1,10,60,1,1,2,60,1,1,3,49,1,50,1,1,13,21,1,1,5,60,1,1,2,60,1,1,3,49,1,50,1,1,7,21,1,1,4,21,1,1,2,20,1,1,3,60,1,1,2,64,1,61,3,49,1,42,1,41,2,1,7,21,1,1,2,21,2,1,4,126,1,60,1,1,4,21,1,20,1,44,1,52,1,1,14,21,1,20,1,1,1,21,1,122,1,64,1,61,3,106,1,1,2,108,2,1,3,105,1,1,14,122,1,1,2,20,1,1,1,109,1,1,2,102,2,1,3,110,1,1,5,21,1,1,8,122,1,1,4,109,1,102,7,110,1,1,8,20,1,1,3,20,1,21,1,127,1,1,4,109,1,102,7,110,1,1,11,21,1,1,2,21,1,20,1,1,1,20,1,1,1,104,1,113,7,112,1,1,2,21,1,20,1,1,9,21,1,20,1,1,3,20,1,1,8,20,1,1,2,21,2,1,1,21,1,1,1,21,2,1,10,20,1,1,5,21,1,1,3,21,1,1,1,21,1,1,4,20,1,1,5,21,1,1,1,20,1,1,3,21,1,1,6,20,1,1,2,21,1,1,2,21,1,1,5,20,1,1,3,130,1,123,3,128,1,1,6,21,1,1,4,21,1,1,11,122,1,1,3,122,1,1,4,20,1,21,1,1,2,21,1,1,3,21,1,1,2,20,1,1,2,21,1,1,3,21,1,122,1,1,3,122,1,1,8,21,3,1,5,20,2,1,1,21,1,1,1,20,1,1,1,129,1,128,1,1,2,122,1,20,1,1,4,21,1,1,5,20,1,1,3,21,1,1,6,20,1,1,1,129,1,123,2,131,1,1,1,21,1,1,26,21,1,1,5,21,1,1,9,21,1,1,4,20,1,1,6,20,1,1,7,20,2,21,2,1,11,20,1,1,1,21,1,1,1,20,1,1,10,20,1,1,4,20,1,1,6,21,1,1,1,20,1,1,4,20,1,1,10,21,1,1,2,20,1,1,4_28,26,0,728_";
			}
			else
			{
				// In this text the first and third layers are a single run "0,728", which fills
				// all 28 × 26 = 728 cells with 0. This branch also has no matching placement block
				// below, so PointerX and PointerY keep whatever they held before.
				mapText = "28,26,0,728_28,26,1,1,20,1,1,5,21,1,20,1,1,21,21,1,1,7,20,1,1,8,21,1,1,7,21,1,1,17,20,1,1,7,21,1,1,1,20,1,1,1,20,1,1,8,21,2,1,10,20,2,1,2,20,1,1,11,21,1,1,4,20,1,1,15,20,1,1,12,20,1,1,2,20,1,1,6,21,1,20,1,1,1,20,1,1,17,20,2,1,1,20,1,1,1,21,1,1,1,20,1,1,47,20,2,1,2,20,1,1,1,21,1,1,2,20,1,1,14,21,1,1,4,21,1,1,1,21,1,20,1,1,11,21,1,1,7,21,1,1,16,21,1,1,16,21,1,1,4,21,1,1,17,21,1,1,16,21,1,1,16,20,1,1,4,20,1,21,1,1,16,20,1,1,3,20,1,1,1,20,1,1,6,21,1,1,12,21,1,1,1,21,1,1,4,21,1,1,4,20,1,1,7,21,1,1,13,21,1,1,2,20,1,1,1,20,1,1,18,21,1,1,7,21,1,1,3,21,2,1,4,21,1,1,12,21,1,1,3,20,1,1,19,21,1,1,8,20,1,1,1,20,1,1,6,20,1,1,2,21,1,1,19,20,1,1,3,21,1,1,1,20,1,1,24,20,1,1,9,20,1,1,5,21,1,1,3,21,1,1,2,21,2,1,4,21,1,1,15,20,2,1,12,21,2,1,15,21,1,1,3,21,1,1,1,21,1,20,1,1,22,20,2,21,1_28,26,0,728_";
			}
			// Only the first three pieces are read by the loop below, so anything after the third
			// "_" is never parsed.
			string[] layers = GameForm.Split(mapText, "_");
			// Layer 0 fills MapIndex, layer 1 fills MapData and layer 2 fills MapTakasa, all with
			// the same decoding.
			for (int i = 0; i < 3; i++)
			{
				// Each layer restarts its own field position and cell counter, so the layers are
				// decoded independently of each other.
				string[] fields = GameForm.Split(layers[i], ",");
				int pos = 0;
				int cell = 0;
				// Each layer's header overwrites MapMaxX and MapMaxY. The values from the third
				// layer are the ones left for the wall loop and the rest of the method.
				GameForm.MapMaxX = java.lang.JInteger.ParseInt(fields[pos++]);
				GameForm.MapMaxY = java.lang.JInteger.ParseInt(fields[pos++]);
				// The loop consumes fields two at a time, so a layer is expected to have an even
				// number of fields after its two header fields.
				while (fields.Length > pos)
				{
					int value = java.lang.JInteger.ParseInt(fields[pos++]);
					// For example, "28,26,0,29,12,1" sets width 28 and height 26, writes 0 into
					// cells 0 to 28, then writes 12 into cell 29.
					int count = java.lang.JInteger.ParseInt(fields[pos++]);
					// A count of 0 writes nothing and leaves the cell counter where it was.
					for (int j = 0; j < count; j++)
					{
						if (i == 0)
						{
							// The linear cell index is split into x = cell % MapMaxX and y = cell
							// / MapMaxX, with the array indexed [x][y]. With width 28, cell 30
							// lands at x 2, y 1. The cast to sbyte wraps any value above 127.
							GameForm.MapIndex[cell % GameForm.MapMaxX][cell / GameForm.MapMaxX] = (sbyte)value;
						}
						else if (i == 1)
						{
							// MapData is short, so the larger values in this layer, such as 133,
							// are kept as they are.
							GameForm.MapData[cell % GameForm.MapMaxX][cell / GameForm.MapMaxX] = (short)value;
						}
						else if (i == 2)
						{
							GameForm.MapTakasa[cell % GameForm.MapMaxX][cell / GameForm.MapMaxX] = (sbyte)value;
						}
						// Cells are filled row by row. The number of rows written depends only on
						// the run counts; MapMaxY is not consulted here.
						cell++;
					}
				}
			}
			// This second selection on the same value must match the map text chosen above, so the
			// placements line up with that layout.
			if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 0)
			{
				// Every branch sets the pointer before the camera is derived from it further down.
				GameForm.PointerX = -169;
				GameForm.PointerY = 359;
				// The first SimKentiku call in every branch comes just before GakuenBillKoumon is
				// assigned.
				GameForm.SimKentiku(18, 11, 23, 0, 1);
				// This records whatever BillIndex holds right after the first placement. If
				// another SimKentiku call were moved ahead of this line, a different value would
				// be recorded.
				GameForm.GakuenBillKoumon = GameForm.BillIndex;
				GameForm.SimKentiku(70, 8, 17, 0, 1);
				GameForm.SimKentiku(11, 12, 17, 0, 1);
				GameForm.SimKentiku(5, 7, 14, 0, 1);
				GameForm.SimKentiku(24, 7, 12, 0, 1);
				GameForm.SimKentiku(34, 8, 11, 0, 1);
				GameForm.SimKentiku(6, 6, 11, 0, 1);
				GameForm.SimKentiku(6, 6, 12, 0, 1);
				GameForm.SimKentiku(17, 5, 11, 0, 1);
				GameForm.SimKentiku(22, 12, 19, 0, 1);
				GameForm.SimKentiku(22, 13, 19, 0, 1);
				GameForm.SimKentiku(22, 8, 19, 0, 1);
				GameForm.SimKentiku(22, 7, 19, 0, 1);
				GameForm.SimKentiku(10, 5, 14, 0, 1);
				GameForm.SimKentiku(35, 4, 14, 0, 1);
				GameForm.SimKentiku(6, 16, 20, 0, 1);
				GameForm.SimKentiku(6, 18, 22, 0, 1);
				GameForm.SimKentiku(6, 20, 19, 0, 1);
				GameForm.SimKentiku(6, 16, 10, 0, 1);
				GameForm.SimKentiku(6, 2, 9, 0, 1);
				GameForm.SimKentiku(6, 6, 5, 0, 1);
				GameForm.SimKentiku(6, 5, 5, 0, 1);
				GameForm.SimKentiku(6, 14, 5, 0, 1);
				GameForm.SimKentiku(6, 19, 3, 0, 1);
				GameForm.SimKentiku(6, 20, 7, 0, 1);
				GameForm.SimKentiku(6, 23, 9, 0, 1);
				GameForm.SimKentiku(8, 9, 20, 0, 1);
				GameForm.SimKentiku(8, 9, 22, 0, 1);
				GameForm.SimKentiku(8, 12, 20, 0, 1);
				GameForm.SimKentiku(8, 12, 22, 0, 1);
				GameForm.SimKentiku(22, 12, 21, 0, 1);
				GameForm.SimKentiku(22, 9, 21, 0, 1);
				// These entries are indexed through KentikuPointIndex of a number, while the
				// adjusting loop further down goes the other way with KentikuPoint of a slot.
				// Entries set to 2 here can still be raised to 3 later if a bill of that kind was
				// placed.
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[34]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[5]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[21]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[24]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[46]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[17]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[41]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[42]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[45]] = 2;
				// These are starting values only. For slots whose KentikuFormX is 2, the loop
				// further down adds the number of placed bills of that kind on top of them.
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[10]] = 1;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[35]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[36]] = 2;
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 1)
			{
				GameForm.PointerX = 190;
				GameForm.PointerY = 531;
				GameForm.SimKentiku(19, 25, 17, 0, 1);
				GameForm.GakuenBillKoumon = GameForm.BillIndex;
				GameForm.SimKentiku(11, 19, 15, 0, 1);
				GameForm.SimKentiku(22, 20, 14, 0, 1);
				GameForm.SimKentiku(22, 20, 15, 0, 1);
				GameForm.SimKentiku(70, 15, 8, 0, 1);
				GameForm.SimKentiku(10, 14, 5, 0, 1);
				GameForm.SimKentiku(10, 13, 5, 0, 1);
				GameForm.SimKentiku(10, 12, 5, 0, 1);
				GameForm.SimKentiku(35, 18, 6, 0, 1);
				GameForm.SimKentiku(8, 21, 14, 0, 1);
				GameForm.SimKentiku(8, 21, 15, 0, 1);
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[5]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[21]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[24]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[17]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[41]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[34]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[10]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[35]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[36]] = 2;
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 2)
			{
				GameForm.PointerX = -60;
				GameForm.PointerY = 222;
				GameForm.SimKentiku(19, 2, 9, 0, 1);
				GameForm.GakuenBillKoumon = GameForm.BillIndex;
				GameForm.SimKentiku(8, 6, 10, 0, 1);
				GameForm.SimKentiku(8, 5, 10, 0, 1);
				GameForm.SimKentiku(8, 4, 10, 0, 1);
				GameForm.SimKentiku(8, 3, 10, 0, 1);
				GameForm.SimKentiku(11, 7, 7, 0, 1);
				GameForm.SimKentiku(70, 13, 8, 0, 1);
				GameForm.SimKentiku(50, 9, 5, 0, 1);
				GameForm.SimKentiku(5, 11, 5, 0, 1);
				GameForm.SimKentiku(17, 9, 13, 0, 1);
				GameForm.SimKentiku(22, 9, 8, 0, 1);
				GameForm.SimKentiku(22, 10, 8, 0, 1);
				GameForm.SimKentiku(22, 11, 8, 0, 1);
				GameForm.SimKentiku(6, 6, 3, 0, 1);
				GameForm.SimKentiku(6, 7, 3, 0, 1);
				GameForm.SimKentiku(6, 7, 5, 0, 1);
				GameForm.SimKentiku(6, 6, 5, 0, 1);
				GameForm.SimKentiku(41, 4, 4, 0, 1);
				GameForm.SimKentiku(42, 11, 12, 0, 1);
				GameForm.SimKentiku(42, 11, 13, 0, 1);
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[34]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[21]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[10]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[35]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[36]] = 2;
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 3)
			{
				GameForm.PointerX = -14;
				GameForm.PointerY = 174;
				GameForm.SimKentiku(19, 2, 6, 0, 1);
				GameForm.GakuenBillKoumon = GameForm.BillIndex;
				GameForm.SimKentiku(73, 10, 8, 0, 1);
				GameForm.SimKentiku(11, 10, 12, 0, 1);
				GameForm.SimKentiku(70, 4, 13, 0, 1);
				GameForm.SimKentiku(8, 3, 7, 0, 1);
				GameForm.SimKentiku(8, 3, 4, 0, 1);
				GameForm.SimKentiku(35, 8, 15, 0, 1);
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[5]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[21]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[17]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[41]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[46]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[42]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[45]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[10]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[35]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[36]] = 2;
			}
			else if (GameForm.MapFieldPoint[GameForm.MapFieldIndex] == 4)
			{
				// Only this branch sets Shikin. The other branches leave it unchanged.
				GameForm.Shikin = 2500000L;
				GameForm.PointerX = -54;
				GameForm.PointerY = 221;
				GameForm.SimKentiku(18, 11, 2, 0, 1);
				GameForm.GakuenBillKoumon = GameForm.BillIndex;
				GameForm.SimKentiku(70, 9, 10, 0, 1);
				GameForm.SimKentiku(15, 12, 9, 0, 1);
				GameForm.SimKentiku(15, 12, 10, 0, 1);
				GameForm.SimKentiku(74, 14, 10, 0, 1);
				GameForm.SimKentiku(42, 5, 5, 0, 1);
				GameForm.SimKentiku(44, 5, 6, 0, 1);
				GameForm.SimKentiku(42, 5, 7, 0, 1);
				GameForm.SimKentiku(6, 2, 5, 0, 1);
				GameForm.SimKentiku(6, 2, 6, 0, 1);
				GameForm.SimKentiku(6, 2, 7, 0, 1);
				GameForm.SimKentiku(6, 4, 8, 0, 1);
				GameForm.SimKentiku(6, 5, 8, 0, 1);
				GameForm.SimKentiku(6, 4, 3, 0, 1);
				GameForm.SimKentiku(6, 5, 3, 0, 1);
				GameForm.SimKentiku(11, 13, 6, 0, 1);
				GameForm.SimKentiku(22, 14, 6, 0, 1);
				GameForm.SimKentiku(22, 14, 5, 0, 1);
				GameForm.SimKentiku(31, 4, 11, 0, 1);
				GameForm.SimKentiku(6, 4, 18, 0, 1);
				GameForm.SimKentiku(6, 4, 19, 0, 1);
				GameForm.SimKentiku(6, 5, 20, 0, 1);
				GameForm.SimKentiku(6, 6, 20, 0, 1);
				GameForm.SimKentiku(6, 5, 18, 0, 1);
				GameForm.SimKentiku(6, 6, 18, 0, 1);
				GameForm.SimKentiku(6, 6, 19, 0, 1);
				GameForm.SimKentiku(76, 5, 19, 0, 1);
				GameForm.SimKentiku(8, 9, 3, 0, 1);
				GameForm.SimKentiku(8, 9, 4, 0, 1);
				GameForm.SimKentiku(8, 9, 5, 0, 1);
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[5]] = 3;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[24]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[41]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[42]] = 2;
				GameForm.KentikuEnabled[GameForm.KentikuPointIndex[45]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[10]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[35]] = 2;
				GameForm.KentikuBillMax[GameForm.KentikuPointIndex[36]] = 2;
			}
			// The camera starts 120 units up and to the left of the pointer. For branch 1 that
			// gives 190 − 120 = 70 and 531 − 120 = 411.
			GameForm.CameraX = GameForm.PointerX - 120;
			GameForm.CameraY = GameForm.PointerY - 120;
			// This loop uses the MapMaxX and MapMaxY left by the last decoded layer, and reads
			// MapIndex as [x][y] to match how it was filled.
			for (int i = 0; i < GameForm.MapMaxY; i++)
			{
				for (int k = 0; k < GameForm.MapMaxX; k++)
				{
					if (GameForm.MapIndex[k][i] == 1)
					{
						// The wall and the fence are both placed with the same cell and zero
						// arguments, on every cell whose MapIndex is 1.
						GameForm.SimWall(k, i, 0, 0);
						GameForm.SimFence(k, i, 0, 0);
					}
				}
			}
			// Only the first entry of each limit array gets a nonzero start: one class and two
			// seito.
			GameForm.SchoolClassMax[0] = 1;
			GameForm.SchoolClassMax[1] = 0;
			GameForm.SchoolClassMax[2] = 0;
			GameForm.SchoolSeitoMax[0] = 2;
			GameForm.SchoolSeitoMax[1] = 0;
			GameForm.SchoolSeitoMax[2] = 0;
			// TListMax restarts at 0, so TList is rebuilt on every call rather than appended to.
			GameForm.TListMax = 0;
			int l;
			// Checks the ten entries 110 to 119 and keeps the numbers, not the slots, of those
			// whose ZyuminSyurui is 1. TListMax ends as their count, from 0 to 10.
			for (l = 0; l < 10; l++)
			{
				if (GameForm.ZyuminSyurui[GameForm.ZyuminPointIndex[110 + l]] == 1)
				{
					GameForm.TList[GameForm.TListMax++] = 110 + l;
				}
			}
			// −1 means no bill was found, and in that case no human is added.
			int freeBill = -1;
			for (int i = 0; i < GameForm.BillEnabled.Length; i++)
			{
				// Only enabled bills whose kind, through KentikuPoint, is 11 are considered.
				if (GameForm.BillEnabled[i] == 1 && GameForm.KentikuPoint[GameForm.BillKentiku[i]] == 11)
				{
					for (l = 0; l < GameForm.BillInMax[i]; l++)
					{
						if (GameForm.BillHuman[i][l] == -1)
						{
							freeBill = i;
							// The break leaves only the slot loop, so the scan moves on to later
							// bills. freeBill ends up as the last qualifying bill that has a free
							// slot, not the first.
							break;
						}
					}
				}
			}
			if (freeBill >= 0)
			{
				// The human number is picked at random from TList, and the bill found above is
				// passed as its place.
				GameForm.AddHuman(GameForm.TList[GameForm.Rndm(GameForm.TListMax)], 1, freeBill, 0);
			}
			// Sized by KentikuEnabled.Length and indexed by kind values from KentikuPoint, so
			// every kind value has to be below that length.
			int[] kindCounts = new int[GameForm.KentikuEnabled.Length];
			for (l = 0; l < GameForm.BillMax; l++)
			{
				if (GameForm.BillEnabled[l] == 1)
				{
					// Counts the enabled bills of each kind, including those placed by the
					// SimKentiku calls above.
					kindCounts[GameForm.KentikuPoint[GameForm.BillKentiku[l]]]++;
				}
			}
			// This pass runs after the per-branch presets, so it adjusts their values instead of
			// replacing them.
			for (l = 0; l < GameForm.KentikuMax; l++)
			{
				if (kindCounts[GameForm.KentikuPoint[l]] > 0)
				{
					// Raises 0, 1 or 2 to 3 for any kind that has at least one bill. Values
					// already above 2 are left as they are.
					if (GameForm.KentikuEnabled[l] <= 2)
					{
						GameForm.KentikuEnabled[l] = 3;
					}
					// For example, a slot preset to 2 whose kind has three placed bills ends at 2
					// + 3 = 5. The count is cast to sbyte before it is added.
					if (GameForm.KentikuFormX[l] == 2)
					{
						GameForm.KentikuBillMax[l] += (sbyte)kindCounts[GameForm.KentikuPoint[l]];
					}
				}
			}
			// Runs after all bills and limits are in place, so it works on the finished starting
			// layout.
			GameForm.CheckSchool();
			for (l = 0; l < GameForm.BillMax; l++)
			{
				// This test uses BillEnabled > 0, while the earlier loops accept only exactly 1,
				// so bills with larger enabled values are named here too.
				if (GameForm.BillEnabled[l] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[l]] == 1)
				{
					// Names are taken from BillClass after CheckSchool has run, so they reflect
					// any class it assigned.
					GameForm.BillName[l] = GameForm.JClass(GameForm.BillClass[l]);
				}
			}
			// The display and mode settings come last, after all map and building state is
			// complete.
			GameForm.SetDrawWall = 1;
			GameForm.SetDrawAlpha = 1;
			GameForm.PointingDevicePower = 3;
			GameForm.MainMode = 0;
			GameForm.ModeForm = 0;
			// Starts sound 0 with the argument −1 once the new school is ready.
			GameForm.SoundPlay(0, -1);
		}
	}
}
