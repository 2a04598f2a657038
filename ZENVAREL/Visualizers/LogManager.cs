/*
 * Checks the serial stored under the user's registry key against a keyed 16-bit digest. If that
 * check fails, the result is whether an optional ILogLifetime service reports a positive Lifetime.
 * IsEnabled runs up to six rounds. Each round must derive one serial character from another,
 * through eight MixStep calls and a key that changes every round.
 */
using System;
using Microsoft.Win32;
using ZENVAREL.License;
using ZENVAREL.Services;
using ZENVAREL.Persistence;

namespace ZENVAREL.Visualizers
{
	public class LogManager : ILogLevelManager
	{
		public LogManager()
		{
		}

		public bool IsEnabled( string strScope = null )
		{
			ushort[] schedule = new ushort[8];
			ushort hold = 0;
			ushort carry = 0;
			ushort step = 0;
			ushort digest = 0;
			ushort computed = 0;
			ushort check = 0;
			int nSerialIndex = 0;
			int nCheckIndex = 0;
			char[] serialChars;

			// One mixing step of the key schedule, returns the mixed value of this step
			ushort MixStep()
			{
				// Uses schedule[step] and then advances step, so eight calls fill a round and step
				// must be reset to 0 before the next one. For example, with current 1 and hold,
				// carry and step all 0, hold becomes 346, sum is 346, next is 20022 and the result
				// is 20332.
				ushort current = schedule[step];
				ushort previousHold = hold;
				ushort scaledSum = (ushort)((((carry + step) & 0xFFFF) * 20021) & 0xFFFF);
				hold = (ushort)((current * 346) & 0xFFFF);
				ushort sum = (ushort)((hold + scaledSum + previousHold) & 0xFFFF);
				ushort next = (ushort)((current * 20021 + 1) & 0xFFFF);
				carry = sum;
				schedule[step] = next;
				step++;
				return (ushort)((next ^ sum) & 0xFFFF);
			}

			using( RegistryKey ParentReg = ZENVAREL.Persistence.Storage.UserAppDataRegistry( false ) )
			{
				serialChars = Validate.Decode( RegistrationManager.GSN( ParentReg ) );
			}

			try
			{
				nSerialIndex = 5;
				nCheckIndex = 8;
				computed = (ushort)(nSerialIndex & 0xFF);
				char[] keyChars = "KEY_PLACEHOLDER_".ToCharArray();
				check++;
				for( int iRound = 0; iRound < 6; iRound++ )
				{
					// Both positions step by 7 modulo 30. Serial positions run 5, 12, 19, 26, 3,
					// 10 and check positions run 8, 15, 22, 29, 6, 13. A position past the end of
					// the decoded serial reads as 0.
					computed = nSerialIndex >= serialChars.Length ? (ushort)0 : serialChars[nSerialIndex];
					nSerialIndex = (nSerialIndex + 7) % 30;

					schedule[0] = (ushort)((keyChars[0] * 256 + keyChars[1]) & 0xFFFF);
					digest = MixStep();
					schedule[1] = (ushort)((schedule[0] ^ (keyChars[2] * 256 + keyChars[3])) & 0xFFFF);
					digest ^= MixStep();
					schedule[2] = (ushort)((schedule[1] ^ (keyChars[4] * 256 + keyChars[5])) & 0xFFFF);

					check = nCheckIndex >= serialChars.Length ? (ushort)0 : serialChars[nCheckIndex];
					nCheckIndex = (nCheckIndex + 7) % 30;

					digest ^= MixStep();
					schedule[3] = (ushort)((schedule[2] ^ (keyChars[6] * 256 + keyChars[7])) & 0xFFFF);
					digest ^= MixStep();
					schedule[4] = (ushort)((schedule[3] ^ (keyChars[8] * 256 + keyChars[9])) & 0xFFFF);
					digest ^= MixStep();
					schedule[5] = (ushort)((schedule[4] ^ (keyChars[10] * 256 + keyChars[11])) & 0xFFFF);
					digest ^= MixStep();
					schedule[6] = (ushort)((schedule[5] ^ (keyChars[12] * 256 + keyChars[13])) & 0xFFFF);
					digest ^= MixStep();
					schedule[7] = (ushort)((schedule[6] ^ (keyChars[14] * 256 + keyChars[15])) & 0xFFFF);
					digest ^= MixStep();
					step = 0;

					ushort digestHigh = (ushort)((digest >> 8) & 0xFF);
					ushort digestLow = (ushort)(digest & 0xFF);
					// Folding this round's serial character into the key makes each round depend
					// on the ones before it.
					for( int keyIndex = 0; keyIndex <= 15; keyIndex++ )
						keyChars[keyIndex] = (char)((keyChars[keyIndex] ^ computed) & 0xFF);
					// computed is masked to 8 bits, so a check character above 255 can never
					// match, and the first mismatch stops the loop.
					computed = (ushort)((computed ^ (digestHigh ^ digestLow)) & 0xFF);
					if( computed != check )
						break;
				}
				if( computed == check )
					return true;

				bool bOk = false;
				AppServices.Optionally<ILogLifetime>( rl => bOk = rl.Lifetime > 0 );
				return bOk;
			}
			finally
			{
				hold = 0;
				carry = 0;
				Array.Clear( schedule, 0, 5 );
				step = 0;
				digest = 0;
				nSerialIndex = 0;
				nCheckIndex = 0;
			}
		}
	}
}
