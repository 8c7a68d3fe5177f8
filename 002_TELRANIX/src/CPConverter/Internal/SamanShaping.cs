using System;

namespace TELRANIX.CPConverter.Internal
{
	/// <summary>
	/// Performs conversion from Unshaped ligature-free to Shaped ligature format
	/// as originally used by Tadbir applications.
	/// </summary>
	internal class SamanShaping
	{
		private SamanCodePage _samanCP = new SamanCodePage();

		/// <summary>
		/// The input is in visual order, so within a run of letters the first byte is the end of
		/// the word and gets the final form, while the last byte gets the initial form. The
		/// caller's array is never modified, because the work is done on a clone.
		/// </summary>
		public byte[] PerformShaping(byte[] samanBytes)
		{
			byte[] result = (byte[])samanBytes.Clone();

			// Find first Saman letter behind index. If not found return -1 as end of search.
			Int32 curIndex = Array.FindIndex<byte>(result, _samanCP.IsSamanLetter);
			while (curIndex != -1)
			{
				Int32 posIndex = curIndex;
				// Search for the end of the Saman string from begin of curIndex.
				for (; posIndex < result.Length && _samanCP.IsSamanLetter(result[posIndex]); ++posIndex)
				{
					// We don't need to do anything just break with the position end index.
				}
				posIndex--;

				// Modify the start of the found Saman string.
				result[curIndex] = _samanCP.ToFinal(result[curIndex]);

				// Modify the middle part.
				for (Int32 i = curIndex + 1; i < posIndex; ++i)
					result[i] = _samanCP.ToMedial(result[i]);

				// Modify the end of the found Saman string.
				result[posIndex] = _samanCP.ToInitial(result[posIndex]);

				// If the found Saman string has more than one letters, we need
				// to check the last letter to be set in isolated shape.
				if (posIndex > curIndex)
				{
					// If the neighbour does not join (final or isolated form), the first letter of
					// the run cannot connect and becomes isolated.
					if ((_samanCP.IsFinal(result[curIndex + 1])) ||
						(_samanCP.IsIsolated(result[curIndex + 1])))
					{
						result[curIndex] = _samanCP.ToIsolated(result[curIndex]);
					}
				}
				// A one-letter run joins nothing on either side, so the letter is isolated.
				else
				{
					result[curIndex] = _samanCP.ToIsolated(result[curIndex]);
				}

				// Modify special cases: the Alef should be in isolated form unless being connected.
				// At the first stage Alef always has connection on its LHS, so we should only checking RHS.
				for (Int32 i = curIndex + 1; i < posIndex; ++i)
				{
					// A medial Alef whose neighbour does not join becomes isolated. Since i <
					// posIndex, i + 1 never passes the end of the run.
					if (result[i] == SamanCodePage.Alef.Medial)
					{
						if ((_samanCP.IsFinal(result[i + 1])) ||
							(_samanCP.IsIsolated(result[i + 1])))
						{
							result[i] = _samanCP.ToIsolated(result[i]);
						}
					}
				}

				// Resumes the search after the current run; -1 ends the loop.
				curIndex = Array.FindIndex<byte>(result, posIndex + 1, _samanCP.IsSamanLetter);
			}

			// Convert any possible Lam-Alef sequence into one Lam-Alef ligature.
			result = ComposeLaLigature(result);

			return result;
		}

		public byte[] PerformUnshaping(byte[] samanBytes)
		{
			// Convert back all previous Lam-Alef ligatures into
			// Lam + Alef so they appear to be RTL shaped.
			byte[] final = DecomposeLaLigature(samanBytes);

			return final;
		}

		private byte[] ComposeLaLigature(byte[] samanBytes)
		{
			byte[] final = (byte[])samanBytes.Clone();

			int count = 0;
			for (int i = 0; i < final.Length - 1; ++i)
			{
				if (final[i] == SamanCodePage.Alef.Medial &&
					final[i + 1] == SamanCodePage.Laam.Initial)
				{
					final[i] = SamanCodePage.La;
					// Shifts the tail left by one and zeroes the freed last byte. The array is
					// trimmed once at the end, so 5 bytes with one pair become 4.
					for (int j = i + 2; j < final.Length; ++j)
						final[j - 1] = final[j];
					count++;
					final[final.Length - count] = 0;
				}
			}

			if (count > 0)
			{
				Array.Resize(ref final, final.Length - count);
			}

			return final;
		}

		private byte[] DecomposeLaLigature(byte[] samanBytes)
		{
			// When there is no La byte, the caller's own array is returned, not a copy.
			byte[] final = samanBytes;

			int count = 0;
			for (int i = 0; i < samanBytes.Length; ++i)
			{
				if (samanBytes[i] == SamanCodePage.La)
					count++;
			}

			if (count > 0)
			{
				// Each La becomes Alef.Final followed by Laam.Initial, so 4 bytes with one La give
				// 5.
				final = new byte[samanBytes.Length + count];

				int j = 0;
				int k = 0;
				for (; j < samanBytes.Length; ++j)
				{
					if (samanBytes[j] == SamanCodePage.La)
					{
						final[k] = SamanCodePage.Alef.Final;
						final[k + 1] = SamanCodePage.Laam.Initial;
						k += 2;
					}
					else
					{
						final[k] = samanBytes[j];
						k++;
					}
				}
			}

			return final;
		}

		private bool IsWhitespace(byte ch)
		{
			return (ch == ' ');
		}
	}
}
