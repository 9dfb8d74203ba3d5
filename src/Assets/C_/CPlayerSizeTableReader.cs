/*
 * At Awake, this builds an empty list, loads text through the CTextReader base, and parses that
 * text into Vector3 sizes, one for each non-empty line. Each size takes x and y from the first two
 * comma-separated fields, and its z is a tiny constant.
 */
using UnityEngine;
using System.Collections;

/* プレイヤーのサイズのデータを起動時に読み込む	*/
public class CPlayerSizeTableReader : CTextReader
{
	private ArrayList sizeList;
	public ArrayList SizeList
	{
		get{ return sizeList; }
	}

	void Awake()
	{
		sizeList = new ArrayList();
		LoadTextData();
		LoadTable();
	}
	
	protected override void LoadTable()
	{
		// Any count of loaded text assets other than exactly one logs an error and leaves the list
		// empty.
		if( textList.Length != 1 )
		{
			Debug.Log( " ERROR : CPlayerTypeTableReader" );
			
			return;
		}
		
		for( int i = 0; i < textList.Length; i++ )
		{
			string[] splitList = textList[i].text.Split( new char[]{ '\n', '\u0001' }, System.StringSplitOptions.RemoveEmptyEntries );
			int num = 0;
			
			/*	行数を数える	*/
			for( int j = 0; j < splitList.Length; j++ )
			{
				
				if( splitList[j] != string.Empty )
				{
					num++;
				}
			}
			
			for( int j = 0; j < num; j++ )
			{
				string[] s = splitList[j].Split( ',', '\u0001' );
				
				// For example, the line "1.5,2" becomes (1.5, 2, 0.000001). A line with fewer than
				// two fields throws.
				Vector3 vec = new Vector3( float.Parse( s[0] ), float.Parse( s[1] ), .000001f );
				
				//プレイヤーのサイズリストに値を追加
				sizeList.Add( vec );
			}
		}
	}
}
