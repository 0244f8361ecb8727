/// <summary>
/// Builds a plain-text diagnostic report when clicked and shows it in a popup. The report lists the
/// partner kind; each campaign's lock, completion, requirement and star state; star and
/// completed-level totals; friends with their uids; and whether the ruby unlocker artifact is
/// owned. For every friend it also requests extra data, and the callback opens a separate popup
/// describing that friend's progress and the index of the level after the last one reached in their
/// highest campaign.
/// </summary>
public class TechnicalHelpButton : SimpleButton
{
	void OnClick() 
	{
		string tempString = string.Empty;

		tempString += "Partner:" + Auth.GetCurrentPartnerKind() + "\n";



		foreach(var item in The.campaignSetup.Campaigns)
		{
			Campaign c = item.Key;

			tempString += c + "=";

			if(ProgressLogic.IsCampaignUnlocked(c))
			{
				tempString += "UNlocked,";
			}
			else
			{
				tempString += "locked,";
			}

			if (ProgressLogic.IsCampaignCompleted(c))
			{
				tempString += "Completed,";
			}
			else
			{
				tempString += "NotCompleted,";
			}

			if (ProgressLogic.IsCampaignRequirementsNotMet(c))
			{
				tempString += "NotMetRequirements,";
			}
			else
			{
				tempString += "Available,";
			}

			tempString += "Stars=" + ProgressLogic.GetStarsInCampaign(c);

			tempString += "\r\n";
		}

		tempString += "Stars total: " + ProgressLogic.GetTotalStars();
		tempString += "\r\n";

		tempString += "Total completed levels: " + ProgressLogic.GetTotalCompletedLevelsCount(The.progress);
		tempString += "\r\n";

		tempString += "Friends: " + Friends.GetFriendsCount();
		tempString += "\r\n";

		foreach (var item in Friends.GetFriends())
		{
			tempString += item.GetFullName() + "=" + item.uid + ", ";

			// Each callback builds its own text and popup, independent of the main report, which
			// is shown after this loop ends.
			item.GetAdditionalData((response, thisFriendInfo) => 
			                       {
				string showString = string.Empty;

				showString += thisFriendInfo.GetFullName() + "\r\n";

				if (response != null)
				{
					showString += "Got friend info response! for "
							+ thisFriendInfo.name + " uid: " + thisFriendInfo.uid + " " + response.campaigns;
					if (response.campaigns != null)
					{
						showString += "Got friend info response:" + response;
						
						var campaigns = response.campaigns.levels;
						var maxCampaign = The.campaigns.GetMaxCampaignFromListWithLevels(campaigns);
						// Campaign details are appended only when the highest campaign has an
						// entry in the friend's level map.
						if (campaigns.ContainsKey(maxCampaign))
						{
							CampaignInfo campaignInfo = campaigns[maxCampaign];
							
							if (campaignInfo != null)
							{
								showString += "campaignInfo = " + campaignInfo;
								CampaignLevelIndex nextIndex = CampaignLevelIndex.GetNextLevelConfig (maxCampaign, campaignInfo.lastLevel);
								// Prints BAD_LEVEL when no next-level config is returned for the
								// last level reached.
								showString += "next total index = " + (nextIndex != null ? nextIndex.GetTotalIndex().ToString() : "BAD_LEVEL");
							}
							else
							{
								showString += "campaignInfo = null";
							}
						}
					}
				}
				else
				{
					showString += "response = null";
				}

				BigConfirmPopup.ShowPopup(showString);

			}, false, true);
		}

		tempString += "\r\n";
		tempString += "Has unlocker: " + ProgressLogic.HasArtifact(ArtifactKind.UnlockerRuby);
		tempString += "\r\n";

		BigConfirmPopup.ShowPopup(tempString);
	}
}
