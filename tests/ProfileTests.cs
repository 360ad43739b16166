/*
 * Fills a UserInfoModel through its three Init calls and checks that it reports the worn title and
 * answers ownership from the given dictionaries.
 */
using System.Collections.Generic;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void AProfileKnowsItsWornFrameAndTitleAndWhatItOwns()
    {
        TitleElements owned = 0, known = (TitleElements)1;
        UserInfoModel profile = new UserInfoModel();
        profile.InitCustom(new CustomModel { TitleElement = owned });
        profile.InitTitleDic(new Dictionary<TitleElements, bool> { { owned, true }, { known, false } });
        profile.InitCustomDic(new Dictionary<CustomElements, bool> { { 0, true } });
        Assert.Equal(owned, profile.Custom.TitleElement);
        Assert.True(profile.HasTitle(owned));
        Assert.False(profile.HasTitle(known));
        Assert.True(profile.HasCustomEle(0));
        // A title missing from the dictionary throws rather than counting as not owned.
        Assert.Throws<KeyNotFoundException>(() => profile.HasTitle((TitleElements)2));
    }
}
