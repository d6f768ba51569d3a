/*
 * Checks of Module1's native buffer and number helpers, in an unsafe class so pointers can be
 * used.
 */
using System;
using Xunit;

public unsafe class Module1Tests
{
	[Fact]
	public void AllocateNativeArrayIsZeroFilledAndRefusesAnOverflowedSize()
	{
		// 64 bytes is eight doubles; an allocation of uint.MaxValue must throw
		// OutOfMemoryException.
		double* block = (double*)Module1.AllocateNativeArray(64u);
		for (int i = 0; i < 8; i++)
		{
			Assert.Equal(0d, block[i]);
		}
		Module1.FreeDoubleBuffer(&block);
		Assert.True(block == null);
		Assert.Throws<OutOfMemoryException>(() => { Module1.AllocateNativeArray(uint.MaxValue); });
	}

	[Fact]
	public void ApproximatelyEqualAllowsRoundingButNotARealDifference()
	{
		Assert.True(Module1.ApproximatelyEqual(0.1 + 0.2, 0.3, 1000));
		// A gap of 0.0001 counts as a real difference.
		Assert.False(Module1.ApproximatelyEqual(-1.0001, -1, 1000));
	}

	[Fact]
	public void RoundToDecimalPlacesRoundsNegativeValuesAwayFromZero()
	{
		Assert.Equal(-2.35, Module1.RoundToDecimalPlaces(-2.345, 2));
	}
}
