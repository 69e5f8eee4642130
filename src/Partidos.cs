/*
 * Holds a fixed pairing table. Each MatchN method maps a jornada from 1 to 30 to one local and one
 * visitante number and writes them into the two shared fields. Across the eight methods, every
 * jornada uses each number from 1 to 16 exactly once, so calling all eight for the same jornada
 * yields eight disjoint pairs. Jornadas 16 to 30 repeat jornadas 1 to 15 in order with the two
 * sides swapped. Every call overwrites the same two fields, so a caller must read local and
 * visitante after each call and before the next one.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Partidos {

	/// <summary>
	/// Written by every MatchN call whose jornada matches. It is then always between 1 and 16 and
	/// never equal to visitante from the same call.
	/// </summary>
	public int local;
	/// <summary>
	/// The other output of each MatchN call. It keeps its previous value, 0 on a new instance, when
	/// the jornada is outside 1 to 30.
	/// </summary>
	public int visitante;

	/// <summary>
	/// Sets the first of the eight pairs for the given jornada. Each test is a separate if, not an
	/// else-if, so all thirty comparisons run on every call, but at most one can match. For
	/// example, Match1(1) gives local 11 and visitante 12, and Match1(16) gives local 12 and
	/// visitante 11. A value such as 0 or 31 matches nothing and leaves both fields as they were.
	/// </summary>
	public void Match1(int jornada)
	{
		if (jornada == 1) {
			local = 11;
			visitante = 12;
		}
		if (jornada == 2) {
			local = 1;
			visitante = 8;
		}
		if (jornada == 3) {
			local = 13;
			visitante = 1;
		}
		if (jornada == 4) {
			local = 1;
			visitante = 3;
		}
		if (jornada == 5) {
			local = 13;
			visitante = 11;
		}
		if (jornada == 6) {
			local = 1;
			visitante = 6;
		}
		if (jornada == 7) {
			local = 10;
			visitante = 14;
		}
		if (jornada == 8) {
			local = 1;
			visitante = 2;
		}
		if (jornada == 9) {
			local = 10;
			visitante = 5;
		}
		if (jornada == 10) {
			local = 1;
			visitante = 10;
		}
		if (jornada == 11) {
			local = 10;
			visitante = 12;
		}
		if (jornada == 12) {
			local = 1;
			visitante = 5;
		}
		if (jornada == 13) {
			local = 1;
			visitante = 14;
		}
		if (jornada == 14) {
			local = 11;
			visitante = 5;
		}
		if (jornada == 15) {
			local = 1;
			visitante = 11;
		}
		// From here the entries restart at jornada 1 with the sides swapped: 16 reverses 1, 17
		// reverses 2, and so on until 30 reverses 15.
		if (jornada == 16) {
			local = 12;
			visitante = 11;
		}
		if (jornada == 17) {
			local = 8;
			visitante = 1;
		}
		if (jornada == 18) {
			local = 1;
			visitante = 13;
		}
		if (jornada == 19) {
			local = 3;
			visitante = 1;
		}
		if (jornada == 20) {
			local = 11;
			visitante = 13;
		}
		if (jornada == 21) {
			local = 6;
			visitante = 1;
		}
		if (jornada == 22) {
			local = 14;
			visitante = 10;
		}
		if (jornada == 23) {
			local = 2;
			visitante = 1;
		}
		if (jornada == 24) {
			local = 5;
			visitante = 10;
		}
		if (jornada == 25) {
			local = 10;
			visitante = 1;
		}
		if (jornada == 26) {
			local = 12;
			visitante = 10;
		}
		if (jornada == 27) {
			local = 5;
			visitante = 1;
		}
		if (jornada == 28) {
			local = 14;
			visitante = 1;
		}
		if (jornada == 29) {
			local = 5;
			visitante = 11;
		}
		if (jornada == 30) {
			local = 11;
			visitante = 1;
		}
	}

	/// <summary>
	/// Second of the eight pairs, using the same exact-match lookup as Match1. Its entries for
	/// jornadas 16 to 30 mirror those for 1 to 15; for example, jornada 3 is 16 against 4 and
	/// jornada 18 is 4 against 16. For jornada 1 it returns 13 and 4, neither of which appears in
	/// Match1's 11 and 12, which keeps each jornada's numbers disjoint.
	/// </summary>
	public void Match2(int jornada)
	{
		if (jornada == 1) {
			local = 13;
			visitante = 4;
		}
		if (jornada == 2) {
			local = 10;
			visitante = 16;
		}
		if (jornada == 3) {
			local = 16;
			visitante = 4;
		}
		if (jornada == 4) {
			local = 10;
			visitante = 9;
		}
		if (jornada == 5) {
			local = 15;
			visitante = 14;
		}
		if (jornada == 6) {
			local = 10;
			visitante = 15;
		}
		if (jornada == 7) {
			local = 13;
			visitante = 8;
		}
		if (jornada == 8) {
			local = 11;
			visitante = 6;
		}
		if (jornada == 9) {
			local = 15;
			visitante = 1;
		}
		if (jornada == 10) {
			local = 11;
			visitante = 2;
		}
		if (jornada == 11) {
			local = 15;
			visitante = 11;
		}
		if (jornada == 12) {
			local = 11;
			visitante = 10;
		}
		if (jornada == 13) {
			local = 10;
			visitante = 7;
		}
		if (jornada == 14) {
			local = 12;
			visitante = 1;
		}
		if (jornada == 15) {
			local = 10;
			visitante = 13;
		}
		if (jornada == 16) {
			local = 4;
			visitante = 13;
		}
		if (jornada == 17) {
			local = 16;
			visitante = 10;
		}
		if (jornada == 18) {
			local = 4;
			visitante = 16;
		}
		if (jornada == 19) {
			local = 9;
			visitante = 10;
		}
		if (jornada == 20) {
			local = 14;
			visitante = 15;
		}
		if (jornada == 21) {
			local = 15;
			visitante = 10;
		}
		if (jornada == 22) {
			local = 8;
			visitante = 13;
		}
		if (jornada == 23) {
			local = 6;
			visitante = 11;
		}
		if (jornada == 24) {
			local = 1;
			visitante = 15;
		}
		if (jornada == 25) {
			local = 2;
			visitante = 11;
		}
		if (jornada == 26) {
			local = 11;
			visitante = 15;
		}
		if (jornada == 27) {
			local = 10;
			visitante = 11;
		}
		if (jornada == 28) {
			local = 7;
			visitante = 10;
		}
		if (jornada == 29) {
			local = 1;
			visitante = 12;
		}
		if (jornada == 30) {
			local = 13;
			visitante = 10;
		}
	}

	/// <summary>
	/// Third pair. For jornada 1 it gives 16 and 15, so with Match1 and Match2 that makes six
	/// distinct numbers so far: 11, 12, 13, 4, 16 and 15. The mirroring holds here too: jornada 14
	/// is 13 against 15 and jornada 29 is 15 against 13.
	/// </summary>
	public void Match3(int jornada)
	{
		if (jornada == 1) {
			local = 16;
			visitante = 15;
		}
		if (jornada == 2) {
			local = 12;
			visitante = 7;
		}
		if (jornada == 3) {
			local = 2;
			visitante = 14;
		}
		if (jornada == 4) {
			local = 11;
			visitante = 8;
		}
		if (jornada == 5) {
			local = 16;
			visitante = 1;
		}
		if (jornada == 6) {
			local = 11;
			visitante = 3;
		}
		if (jornada == 7) {
			local = 15;
			visitante = 4;
		}
		if (jornada == 8) {
			local = 12;
			visitante = 9;
		}
		if (jornada == 9) {
			local = 16;
			visitante = 8;
		}
		if (jornada == 10) {
			local = 12;
			visitante = 15;
		}
		if (jornada == 11) {
			local = 16;
			visitante = 3;
		}
		if (jornada == 12) {
			local = 12;
			visitante = 4;
		}
		if (jornada == 13) {
			local = 15;
			visitante = 8;
		}
		if (jornada == 14) {
			local = 13;
			visitante = 15;
		}
		if (jornada == 15) {
			local = 14;
			visitante = 12;
		}
		if (jornada == 16) {
			local = 15;
			visitante = 16;
		}
		if (jornada == 17) {
			local = 7;
			visitante = 12;
		}
		if (jornada == 18) {
			local = 14;
			visitante = 2;
		}
		if (jornada == 19) {
			local = 8;
			visitante = 11;
		}
		if (jornada == 20) {
			local = 1;
			visitante = 16;
		}
		if (jornada == 21) {
			local = 3;
			visitante = 11;
		}
		if (jornada == 22) {
			local = 4;
			visitante = 15;
		}
		if (jornada == 23) {
			local = 9;
			visitante = 12;
		}
		if (jornada == 24) {
			local = 8;
			visitante = 16;
		}
		if (jornada == 25) {
			local = 15;
			visitante = 12;
		}
		if (jornada == 26) {
			local = 3;
			visitante = 16;
		}
		if (jornada == 27) {
			local = 4;
			visitante = 12;
		}
		if (jornada == 28) {
			local = 8;
			visitante = 15;
		}
		if (jornada == 29) {
			local = 15;
			visitante = 13;
		}
		if (jornada == 30) {
			local = 12;
			visitante = 14;
		}
	}

	/// <summary>
	/// Fourth pair, with the same lookup. A worked case for jornada 2: Match4 gives 14 and 11, next
	/// to Match1's 1 and 8, Match2's 10 and 16 and Match3's 12 and 7, still with no number
	/// repeated. Jornada 17 reverses it to 11 against 14.
	/// </summary>
	public void Match4(int jornada)
	{
		if (jornada == 1) {
			local = 3;
			visitante = 10;
		}
		if (jornada == 2) {
			local = 14;
			visitante = 11;
		}
		if (jornada == 3) {
			local = 3;
			visitante = 5;
		}
		if (jornada == 4) {
			local = 12;
			visitante = 13;
		}
		if (jornada == 5) {
			local = 2;
			visitante = 10;
		}
		if (jornada == 6) {
			local = 12;
			visitante = 16;
		}
		if (jornada == 7) {
			local = 16;
			visitante = 11;
		}
		if (jornada == 8) {
			local = 14;
			visitante = 13;
		}
		if (jornada == 9) {
			local = 2;
			visitante = 12;
		}
		if (jornada == 10) {
			local = 13;
			visitante = 16;
		}
		if (jornada == 11) {
			local = 2;
			visitante = 7;
		}
		if (jornada == 12) {
			local = 13;
			visitante = 9;
		}
		if (jornada == 13) {
			local = 2;
			visitante = 13;
		}
		if (jornada == 14) {
			local = 14;
			visitante = 6;
		}
		if (jornada == 15) {
			local = 15;
			visitante = 3;
		}
		if (jornada == 16) {
			local = 10;
			visitante = 3;
		}
		if (jornada == 17) {
			local = 11;
			visitante = 14;
		}
		if (jornada == 18) {
			local = 5;
			visitante = 3;
		}
		if (jornada == 19) {
			local = 13;
			visitante = 12;
		}
		if (jornada == 20) {
			local = 10;
			visitante = 2;
		}
		if (jornada == 21) {
			local = 16;
			visitante = 12;
		}
		if (jornada == 22) {
			local = 11;
			visitante = 16;
		}
		if (jornada == 23) {
			local = 13;
			visitante = 14;
		}
		if (jornada == 24) {
			local = 12;
			visitante = 2;
		}
		if (jornada == 25) {
			local = 16;
			visitante = 13;
		}
		if (jornada == 26) {
			local = 7;
			visitante = 2;
		}
		if (jornada == 27) {
			local = 9;
			visitante = 13;
		}
		if (jornada == 28) {
			local = 13;
			visitante = 2;
		}
		if (jornada == 29) {
			local = 6;
			visitante = 14;
		}
		if (jornada == 30) {
			local = 3;
			visitante = 15;
		}
	}

	/// <summary>
	/// Fifth pair. Each number appears only once per jornada, so finding where a given number plays
	/// means trying the methods in turn. For number 1 at jornada 11 the match is here, 4 against 1,
	/// and at jornada 26 it is 1 against 4.
	/// </summary>
	public void Match5(int jornada)
	{
		if (jornada == 1) {
			local = 6;
			visitante = 2;
		}
		if (jornada == 2) {
			local = 15;
			visitante = 6;
		}
		if (jornada == 3) {
			local = 6;
			visitante = 10;
		}
		if (jornada == 4) {
			local = 14;
			visitante = 7;
		}
		if (jornada == 5) {
			local = 3;
			visitante = 12;
		}
		if (jornada == 6) {
			local = 14;
			visitante = 8;
		}
		if (jornada == 7) {
			local = 2;
			visitante = 5;
		}
		if (jornada == 8) {
			local = 4;
			visitante = 10;
		}
		if (jornada == 9) {
			local = 3;
			visitante = 13;
		}
		if (jornada == 10) {
			local = 14;
			visitante = 3;
		}
		if (jornada == 11) {
			local = 4;
			visitante = 1;
		}
		if (jornada == 12) {
			local = 14;
			visitante = 16;
		}
		if (jornada == 13) {
			local = 4;
			visitante = 11;
		}
		if (jornada == 14) {
			local = 16;
			visitante = 9;
		}
		if (jornada == 15) {
			local = 2;
			visitante = 16;
		}
		if (jornada == 16) {
			local = 2;
			visitante = 6;
		}
		if (jornada == 17) {
			local = 6;
			visitante = 15;
		}
		if (jornada == 18) {
			local = 10;
			visitante = 6;
		}
		if (jornada == 19) {
			local = 7;
			visitante = 14;
		}
		if (jornada == 20) {
			local = 12;
			visitante = 3;
		}
		if (jornada == 21) {
			local = 8;
			visitante = 14;
		}
		if (jornada == 22) {
			local = 5;
			visitante = 2;
		}
		if (jornada == 23) {
			local = 10;
			visitante = 4;
		}
		if (jornada == 24) {
			local = 13;
			visitante = 3;
		}
		if (jornada == 25) {
			local = 3;
			visitante = 14;
		}
		if (jornada == 26) {
			local = 1;
			visitante = 4;
		}
		if (jornada == 27) {
			local = 16;
			visitante = 14;
		}
		if (jornada == 28) {
			local = 11;
			visitante = 4;
		}
		if (jornada == 29) {
			local = 9;
			visitante = 16;
		}
		if (jornada == 30) {
			local = 16;
			visitante = 2;
		}
	}

	/// <summary>
	/// Sixth pair. Combined with the other seven, across jornadas 1 to 15 number 1 meets each of
	/// the numbers 2 to 16 exactly once. That run starts with Match6(1), which gives 7 against 1;
	/// Match6(16) swaps it to 1 against 7.
	/// </summary>
	public void Match6(int jornada)
	{
		if (jornada == 1) {
			local = 7;
			visitante = 1;
		}
		if (jornada == 2) {
			local = 2;
			visitante = 9;
		}
		if (jornada == 3) {
			local = 7;
			visitante = 11;
		}
		if (jornada == 4) {
			local = 15;
			visitante = 2;
		}
		if (jornada == 5) {
			local = 6;
			visitante = 5;
		}
		if (jornada == 6) {
			local = 4;
			visitante = 2;
		}
		if (jornada == 7) {
			local = 3;
			visitante = 7;
		}
		if (jornada == 8) {
			local = 5;
			visitante = 15;
		}
		if (jornada == 9) {
			local = 4;
			visitante = 14;
		}
		if (jornada == 10) {
			local = 5;
			visitante = 4;
		}
		if (jornada == 11) {
			local = 5;
			visitante = 14;
		}
		if (jornada == 12) {
			local = 3;
			visitante = 6;
		}
		if (jornada == 13) {
			local = 5;
			visitante = 12;
		}
		if (jornada == 14) {
			local = 3;
			visitante = 2;
		}
		if (jornada == 15) {
			local = 4;
			visitante = 8;
		}
		if (jornada == 16) {
			local = 1;
			visitante = 7;
		}
		if (jornada == 17) {
			local = 9;
			visitante = 2;
		}
		if (jornada == 18) {
			local = 11;
			visitante = 7;
		}
		if (jornada == 19) {
			local = 2;
			visitante = 15;
		}
		if (jornada == 20) {
			local = 5;
			visitante = 6;
		}
		if (jornada == 21) {
			local = 2;
			visitante = 4;
		}
		if (jornada == 22) {
			local = 7;
			visitante = 3;
		}
		if (jornada == 23) {
			local = 15;
			visitante = 5;
		}
		if (jornada == 24) {
			local = 14;
			visitante = 4;
		}
		if (jornada == 25) {
			local = 4;
			visitante = 5;
		}
		if (jornada == 26) {
			local = 14;
			visitante = 5;
		}
		if (jornada == 27) {
			local = 6;
			visitante = 3;
		}
		if (jornada == 28) {
			local = 12;
			visitante = 5;
		}
		if (jornada == 29) {
			local = 2;
			visitante = 3;
		}
		if (jornada == 30) {
			local = 8;
			visitante = 4;
		}
	}

	/// <summary>
	/// Seventh pair. As in every method, a given pair appears in both orders exactly fifteen
	/// jornadas apart: jornada 9 gives 6 against 7 and jornada 24 gives 7 against 6. Likewise
	/// jornada 30 gives 7 against 5, the reverse of jornada 15.
	/// </summary>
	public void Match7(int jornada)
	{
		if (jornada == 1) {
			local = 8;
			visitante = 5;
		}
		if (jornada == 2) {
			local = 4;
			visitante = 3;
		}
		if (jornada == 3) {
			local = 8;
			visitante = 12;
		}
		if (jornada == 4) {
			local = 4;
			visitante = 6;
		}
		if (jornada == 5) {
			local = 8;
			visitante = 7;
		}
		if (jornada == 6) {
			local = 5;
			visitante = 9;
		}
		if (jornada == 7) {
			local = 6;
			visitante = 12;
		}
		if (jornada == 8) {
			local = 7;
			visitante = 16;
		}
		if (jornada == 9) {
			local = 6;
			visitante = 7;
		}
		if (jornada == 10) {
			local = 7;
			visitante = 9;
		}
		if (jornada == 11) {
			local = 6;
			visitante = 13;
		}
		if (jornada == 12) {
			local = 7;
			visitante = 15;
		}
		if (jornada == 13) {
			local = 6;
			visitante = 16;
		}
		if (jornada == 14) {
			local = 7;
			visitante = 4;
		}
		if (jornada == 15) {
			local = 5;
			visitante = 7;
		}
		if (jornada == 16) {
			local = 5;
			visitante = 8;
		}
		if (jornada == 17) {
			local = 3;
			visitante = 4;
		}
		if (jornada == 18) {
			local = 12;
			visitante = 8;
		}
		if (jornada == 19) {
			local = 6;
			visitante = 4;
		}
		if (jornada == 20) {
			local = 7;
			visitante = 8;
		}
		if (jornada == 21) {
			local = 9;
			visitante = 5;
		}
		if (jornada == 22) {
			local = 12;
			visitante = 6;
		}
		if (jornada == 23) {
			local = 16;
			visitante = 7;
		}
		if (jornada == 24) {
			local = 7;
			visitante = 6;
		}
		if (jornada == 25) {
			local = 9;
			visitante = 7;
		}
		if (jornada == 26) {
			local = 13;
			visitante = 6;
		}
		if (jornada == 27) {
			local = 15;
			visitante = 7;
		}
		if (jornada == 28) {
			local = 16;
			visitante = 6;
		}
		if (jornada == 29) {
			local = 4;
			visitante = 7;
		}
		if (jornada == 30) {
			local = 7;
			visitante = 5;
		}
	}

	/// <summary>
	/// Eighth and last pair, which completes each jornada's sixteen numbers. For jornada 1 it
	/// supplies 9 and 14, the two numbers left after Match1 to Match7 have used 11, 12, 13, 4, 16,
	/// 15, 3, 10, 6, 2, 7, 1, 8 and 5. Here number 9 is local in every odd jornada from 1 to 15 and
	/// does not appear in the even jornadas 2 to 14.
	/// </summary>
	public void Match8(int jornada)
	{
		if (jornada == 1) {
			local = 9;
			visitante = 14;
		}
		if (jornada == 2) {
			local = 5;
			visitante = 13;
		}
		if (jornada == 3) {
			local = 9;
			visitante = 15;
		}
		if (jornada == 4) {
			local = 5;
			visitante = 16;
		}
		if (jornada == 5) {
			local = 9;
			visitante = 4;
		}
		if (jornada == 6) {
			local = 7;
			visitante = 13;
		}
		if (jornada == 7) {
			local = 9;
			visitante = 1;
		}
		if (jornada == 8) {
			local = 8;
			visitante = 3;
		}
		if (jornada == 9) {
			local = 9;
			visitante = 11;
		}
		if (jornada == 10) {
			local = 8;
			visitante = 6;
		}
		if (jornada == 11) {
			local = 9;
			visitante = 8;
		}
		if (jornada == 12) {
			local = 8;
			visitante = 2;
		}
		if (jornada == 13) {
			local = 9;
			visitante = 3;
		}
		if (jornada == 14) {
			local = 8;
			visitante = 10;
		}
		if (jornada == 15) {
			local = 9;
			visitante = 6;
		}
		if (jornada == 16) {
			local = 14;
			visitante = 9;
		}
		if (jornada == 17) {
			local = 13;
			visitante = 5;
		}
		if (jornada == 18) {
			local = 15;
			visitante = 9;
		}
		if (jornada == 19) {
			local = 16;
			visitante = 5;
		}
		if (jornada == 20) {
			local = 4;
			visitante = 9;
		}
		if (jornada == 21) {
			local = 13;
			visitante = 7;
		}
		if (jornada == 22) {
			local = 1;
			visitante = 9;
		}
		if (jornada == 23) {
			local = 3;
			visitante = 8;
		}
		if (jornada == 24) {
			local = 11;
			visitante = 9;
		}
		if (jornada == 25) {
			local = 6;
			visitante = 8;
		}
		if (jornada == 26) {
			local = 8;
			visitante = 9;
		}
		if (jornada == 27) {
			local = 2;
			visitante = 8;
		}
		if (jornada == 28) {
			local = 3;
			visitante = 9;
		}
		if (jornada == 29) {
			local = 10;
			visitante = 8;
		}
		// Jornada 30 reverses jornada 15, 9 against 6. No branch follows, so any jornada above 30
		// falls through with the fields unchanged.
		if (jornada == 30) {
			local = 6;
			visitante = 9;
		}
	}
}
