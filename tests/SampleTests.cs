/*
 * Runs the sample scene 5 through the scene player. It checks pile contents, a tween after two
 * seconds, dropdown validation messages and TMP input validators.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class SampleTests : SceneTest
{
    [Fact]
    public void TheDemoFillsItsPilesAndTheTweenReachesTestOne()
    {
        Player.Start(5);
        // Three cards are dealt to Hand, five stay in Deck, and Dis starts empty.
        Assert.Equal((3, 5, 0), (Player.Find("Hand").transform.childCount, Player.Find("Deck").transform.childCount, Player.Find("Dis").transform.childCount));
        Assert.Equal(3, Find<TestCardsPile>("Hand").cards.Count);
        Do("wait 2");
        Assert.Equal(Find<Transform>("Test1").position, Find<Transform>("TestDoTween").position);
    }

    [Fact]
    public void TheDropdownButtonShowsBothValuesOrTheError()
    {
        Player.Start(5);
        // Only one dropdown is chosen, so Submit reports the error instead of both values.
        Do("select Dropdown 2", "click Submit");
        Assert.Equal("Error: Please make a selection", Shown("Result"));
        Do("select DropdownWithPlaceholder 1", "click Submit");
        Assert.Equal("Selected values:\n2 - 1", Shown("Result"));
    }

    [Fact]
    public void TheValidatorsFormatAPhoneNumberAndKeepDigits()
    {
        Player.Start(5);
        // The phone validator drops the letter and formats ten digits. The digit validator drops
        // both the x and the space.
        Do("type PhoneInput 555a1234567", "type DigitInput 1x2 3");
        Assert.Equal("(555) 123-4567", Find<TMP_InputField>("PhoneInput").text);
        Assert.Equal("123", Find<TMP_InputField>("DigitInput").text);
        // A digit typed with the caret inside the text goes in at the caret.
        (string text, int pos) = ("13", 1);
        new TMP_DigitValidator().Validate(ref text, ref pos, '2');
        // The caret moves past the inserted digit.
        Assert.Equal(("123", 2), (text, pos));
    }
}
