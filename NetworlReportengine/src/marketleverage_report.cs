/*
 * Builds and returns, as plain strings, two Perl programs. Each program uses WWW::Mechanize to log
 * in to an affiliate stats site and then, for each day in a date range, downloads three CSV
 * reports and a totals page into one shared work file. Each day's rows are merged into a
 * name-to-amount hash: affiliate commissions add up per name, while creative and sub-id totals
 * replace any earlier value. If the page total is larger than the merged sum, the gap is folded
 * into the "No subid" entry. The script prints name::amount::clicks items followed by the date and
 * USD, or "Failed" if nothing was gathered, then logs out and deletes its work files.
 */
namespace NetworlReportengine
{
    /// <summary>
    /// Holds two generators that each return a whole Perl script as text. The scripts differ only
    /// in the date range they fetch and in the names of their work files.
    /// </summary>
    public class marketleverage_report
    {
        /// <summary>
        /// Returns the script that fetches the last few days, from two days before today up to
        /// today. The text is a C# verbatim string, so each doubled quote ("") reaches Perl as one
        /// quote, and backslashes and line breaks pass through unchanged.
        /// </summary>
        public string Get_All_marketleverage()
        {
            // The range runs from two days before today up to today, with both dates taken from
            // localtime as d/m/y without leading zeros. For today 1/3/2024, dateNegate gives
            // 28/2/2024, because leap February has 29 days and 29 + (1 - 2) = 28. The outer loop
            // first caps the span at the month end, 29/2, so dateDiff returns 1 and the inner loop
            // fetches the 28th and 29th. dateAdd then moves to 1/3, and a second pass fetches that
            // one day. After each day the script sleeps int(rand(20)) seconds, which is 0 to 19.
            string script = @"use strict;use WWW::Mechanize;use HTTP::Cookies;my $commandline ='';while (@ARGV) {  $commandline = ""$commandline""."" "".shift(@ARGV);}my @commargs;@commargs = split /\#\#/, $commandline;
my $dir=$commargs[8];$dir =~ s/ //g;my $html=$commargs[7];$html =~ s/ //g;my $site = $commargs[0];$site =~ s/ //g;my $user  = $commargs[1];$user =~ s/ //g;my $pass = $commargs[2];$pass =~ s/ //g;my $unid = $commargs[3];my $u_name = $commargs[6];$u_name =~ s/^\s+//g;$u_name =~ s/\s+$//g;my $sess = $commargs[7];my $dateFormat_cmd = $commargs[8];$dateFormat_cmd =~ s/ //g;my $startDt=$commargs[9];$startDt =~ s/ //g;my $endDt=$commargs[10];$endDt =~ s/ //g;my $date_t;my @subIDStatsInfo;my $index_main=0;my $outStr;my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();my $year = 1900 + $yearOffset;$month=$month+1;my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";my $endDt=$dayOfMonth.'/'.$month.'/'.$year;my $tmpendDt1=$endDt;$tmpendDt1=dateNegate($tmpendDt1,2);my $startDt=$tmpendDt1;my $endDtTemp=$endDt;my $dir = '';my $html=$dir."""";my $headerFname=$html.$unid.""marketLeverage_reort_today_c_lw.txt"";my $resultFname=$html.$unid.""marketLeverage_reort_today_lw.html"";my $cookFile=$html.$unid.""cook_MarketLeverage_reort_today_lw.txt"";my $err_log = $html.$unid.""marketleverage_repTodayErrorLog_lw.txt"";my $err_log1 = $html.$unid.""M_today_autoErrorLog.txt"";my $logFile=$html.$unid.""today_autoLog.txt"";my $agent = WWW::Mechanize->new();$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");$agent->timeout(60);$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",
                                     autosave => 1));my $url=$site;my $content ="""";my $errMessageString;my $emailString="""";my $emailStringFlag=0;my $emailStringMaxFlag=0;my $global_webCurr_Bid="""";my $outEmailString="""";my $count=1;my $flag=0;my $flag1=0;my $currFlag=0;my $range=20;my $flag2=0;my $logOutBufferFile;my ($htmlPage,$htmlPageBuffer);my %clickHash;
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();my $year = 1900 + $yearOffset;$month=$month+1;my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";my $url='http://marketleverage.com/';my $site=$url;my $response = $agent->get($url);
if ($response->is_success)
{		$htmlPage=$response->content;
       writeToFile($resultFname,$htmlPage,1);
}
else
{
       print ""ERROR 
"";
       goto ENDPROCESS;
}
login(\$htmlPage,$user,$pass);my $htmlPage=readFile($resultFname);checkForLogin($resultFname);clickYOURSTATS($url,\$site,$htmlPage);$htmlPageBuffer=readFile($resultFname);$logOutBufferFile=$htmlPageBuffer;my $resultFile=$htmlPageBuffer;my $nm;my %currency=(
""1"" => ""USD"",
			  ""2"" => ""EUR"",
			  ""3"" => ""GBP""
			  );while(dateCompare($endDt,$endDtTemp)>=0){	my($day1,$mon1,$yr1) =split(""\/"",$startDt);	my $daysInMonth=daysInMonth($mon1,$yr1);	$endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;	my $endDt1;	if(dateCompare($endDt,$endDtTemp)>=0)	{		$endDt1=$endDtTemp;	}	else	{		$endDt1=$endDt;	}	my $numDays=dateDiff($endDt1,$startDt);	for(my $i=0;$i<=$numDays;$i++)	{		my ($d1,$m1,$y1)=split(""/"",$startDt);		$startDt=int($d1).""/"".int($m1).""/"".$y1;		$d1=""0"".int($d1) if($d1<10);		$m1=""0"".int($m1) if($m1<10);		$date_t=$y1.'-'.$m1.'-'.$d1;		my $totalAmount;		@subIDStatsInfo=();	my %finalHash;		my (@AffiliateInfo,@CreativeInfo,@subIDStatsInfo);		my ($gloabalDiff,$gloabalDiffCreative,$globalPrice1,$globalPrice2);		@AffiliateInfo=();		@CreativeInfo=();		$gloabalDiff="""";$gloabalDiffCreative="""";$globalPrice1="""";$globalPrice2="""";$flag2=0;my %finalHash;$totalAmount="""";		clickDisplayStats($url,$site,$htmlPageBuffer,$startDt,\@AffiliateInfo);		parseTotalAndCompare($resultFname,\$globalPrice1);	GetStatsDeployedCreative($url,$site,$htmlPageBuffer,$startDt,\@CreativeInfo);clickGetSubIDStats($url,$site,$htmlPageBuffer,$startDt,\@subIDStatsInfo);
	
		for(my $i=0;$i<@AffiliateInfo;$i++)
		{
			my ($val1,$val2)=split(""##"",$AffiliateInfo[$i]);
			$val1=~s/^\s+//is;
			$val1=~s/\s+$//is;
			$val2=~s/^\s+//is;
			$val2=~s/\s+$//is;
			$val2=sprintf(""%.2f"",$val2);
			if(exists($finalHash{$val1}))
			{
				$finalHash{$val1}=$finalHash{$val1}+$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
			else
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
		}
		for(my $i=0;$i<@CreativeInfo;$i++)
		{
			my ($val1,$val2)=split(""##"",$CreativeInfo[$i]);
			$val1=~s/^\s+//is;
			$val1=~s/\s+$//is;
			$val2=~s/^\s+//is;
			$val2=~s/\s+$//is;
			$val2=sprintf(""%.2f"",$val2);
			if(exists($finalHash{$val1}))
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
			else
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
		}
		
		for(my $i=0;$i<@subIDStatsInfo;$i++)
		{
			my ($val1,$val2)=split(""##"",$subIDStatsInfo[$i]);
			$val1=~s/^\s+//is;
			$val1=~s/\s+$//is;
			$val2=~s/^\s+//is;
			$val2=~s/\s+$//is;
			$val2=sprintf(""%.2f"",$val2);
			if(exists($finalHash{$val1}))
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
			else
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
		}
		my $nm;
		my $tot;
		foreach $nm (keys %finalHash)
		{
			my $price_value=$finalHash{$nm};
			$tot+=$price_value;
			$totalAmount=$tot;
		}
		$globalPrice1=sprintf(""%.2f"",$globalPrice1);
		$tot=sprintf(""%.2f"",$tot);
		my $diff=$globalPrice1 -$tot;
		$diff=sprintf(""%.2f"",$diff);
		if($diff > 0)
		{
			$globalPrice2=$diff;
		}
		my $nm;
		foreach $nm (keys %finalHash)
		{
			
			$nm =~ s/'/\'/ig;
			$finalHash{$nm} =~ s/'/\'/ig;
			
			$finalHash{$nm} =~ s/^\s+//ig;
			$finalHash{$nm} =~ s/\s+$//ig;
			if(!($finalHash{$nm} =~/^0.00$/is))
			{
				if($nm eq ""No subid marketleverage"")
				{
				if($globalPrice2 ne """")
				{
				if(!($globalPrice2=~/^0.00$/is))
				{
					$globalPrice2 = $globalPrice2 + $finalHash{$nm};
					$finalHash{$nm}=$globalPrice2;
					$flag2=2;
										
				}
				}
				}
				$flag=2;
			}
		}
		if($globalPrice2 ne """" && $flag2 != 2)
		{
			$nm=""No subid marketleverage"";
			if(!($globalPrice2=~/^0.00$/is))
				{
					$globalPrice2=$globalPrice2;
							
				}
			$finalHash{$nm}=$globalPrice2;
		}
		
		$totalAmount=sprintf(""%.2f"",$totalAmount);
		if($totalAmount ne """")
		{
			if($totalAmount ne ""0"")
				{
					if(!($totalAmount=~/^0.00$/is))
					{
						if($globalPrice2 ne """")
						{
							$totalAmount=$totalAmount+$globalPrice2;
						}
											
					}
				}
					}
		foreach $nm (keys %finalHash)
		{
			
			$nm =~ s/'/\'/ig;
			$finalHash{$nm} =~ s/'/\'/ig;
			
			$finalHash{$nm} =~ s/^\s+//ig;
			$finalHash{$nm} =~ s/\s+$//ig;
			if(!($finalHash{$nm} =~/^0.00$/is))
			{
				$outStr.=$nm.'::'.$finalHash{$nm}.'::'.$clickHash{$nm}.'##';
				$flag=2;
			
			}
			if($outStr=~/\#\#$/)
			{
				$outStr=~s/\#\#$//isg;
					$outStr.='#____#'.$date_t;
				$outStr.='#______#'."""".""USD
"";
			
			}
			
			
		}
			$startDt=dateAdd($startDt,1);
		my $random_number = int(rand($range));
		sleep($random_number);
	}
	$startDt=dateAdd($endDtTemp,1);
	$endDtTemp=$startDt;}ENDPROCESS:if($outStr ne """"){	print $outStr.""
"";}else{	print ""Failed
"";	}logout($logOutBufferFile);undef($agent);unlink($headerFname);unlink($resultFname);unlink($cookFile);exit;
sub login
{
	my ($htmlPage,$user,$pass)=@_;
	if($$htmlPage=~/<form.*?action\W+(.*?)[""']/is)
	{		my $url=$1;		$$htmlPage=$';		$$htmlPage=~/<\/form>/is;		$$htmlPage=$`;		my %formData;		ParseAvailOptions(\%formData,$$htmlPage);
		$formData{'DL_AUTH_USERNAME'}=$user;
		$formData{'DL_AUTH_PASSWORD'}=$pass;
		$formData{'submit'}='LOGIN';
		$site=$url;
		my $response = $agent->post($url,\%formData);
		if ($response->is_success)
		{
			$$htmlPage=$response->content;
			writeToFile($resultFname,$$htmlPage,1);
		}
		else
		{
			my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}	}
	else	{
		my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub checkForLogin
{
	my ($resultFname) = @_;
	my $resultFile = readFile($resultFname);
	if($resultFile=~/The email address or password you entered is invalid/is)
	{
		my $tmpStr=$theTime. ' UserName:- '.$user.'& Password: ***** are not correct for the '. $site;
		writeToFile($logFile,$tmpStr,1);
		goto ENDPROCESS;
	}
}
sub clickYOURSTATS
{
	my ($url,$site,$htmlPage)=@_;
	$htmlPage=~s/<!--.*?-->//ig;
	$htmlPage=~s/\&nbsp\;/ /ig;
	if($htmlPage=~/<img name=""menu5_r2_c7""/is)
	{
		$htmlPage=$`;
		$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$url=$1;
		$$site=$url;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while clickYOURSTATS.
"";
			 goto ENDPROCESS;
		}		
		}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Link Overall Stats not found.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub GetStatsDeployedCreative
{
	my ($url,$site,$htmlPage,$startDt,$CreativeInfo)=@_;
	$htmlPage=~s/<!--.*?-->//ig;
	$htmlPage=~s/\&nbsp\;/ /ig;
	my $endDt=$startDt;
	
	if($htmlPage=~/>\s*Get\s+Stats\s+for\s+Deployed\s+Creative\s*</is)
	{
		$htmlPage=$`;
		$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while GetStatsDeployedCreative.
"";
			 goto ENDPROCESS;
		}		
	DisplayStatsForCreative($url,$site,$resultFname,$startDt,$CreativeInfo);
				}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Link Get Stats for Deployed Creative not found.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub clickGetSubIDStats
{
	my ($url,$site,$htmlPage,$startDt,$subIDStatsInfo)=@_;
	$htmlPage=~s/<!--.*?-->//ig;
	$htmlPage=~s/\&nbsp\;/ /ig;
	my $endDt=$startDt;
	
	if($htmlPage=~/>\s*Get\s+SubID\s+Stats\s*</is)
	{
		$htmlPage=$`;
		$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while click Get Sub Id States.
"";
		   goto ENDPROCESS;
		}
		getSubIDStatsSetDate($url,$site,$resultFname,$startDt,$subIDStatsInfo);
		}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Link Get Stats for Deployed Creative not found.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
   
sub DisplayStatsForCreative
{
	
	my ($url,$site,$resultFname,$startDt,$CreativeInfo)=@_;
	
	my $htmlPage=readFile($resultFname);
	my $endDt=$startDt;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	
	
	
	if($htmlPage=~/Select\s+deployed\s+creative\s*:/is)
	{
		my $tempPage=$`;
		$htmlPage=$';
		$tempPage=~/.*<form.*?action\W+(.*?)[""']/is;
		$url=$1;
		$tempPage=$';
		$htmlPage=$tempPage.$htmlPage;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		
		$url=$url.""?deployed_creative=all&creative_stats_start_month=$m1&creative_stats_start_day=$d1&creative_stats_start_year=$y1&creative_stats_end_month=$m2&creative_stats_end_day=$d2&creative_stats_end_year=$y2&get_csv=Download+CSV"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while Select deployed creative.
"";
			 goto ENDPROCESS;
		}		
	parseCreativeInfo($resultFname,$CreativeInfo);
			}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Tag Select deployed creative not found to click on Download CSV.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub getSubIDStatsSetDate
{
		my ($url,$site,$resultFname,$startDt,$subIDStatsInfo)=@_;
		
	my $htmlPage=readFile($resultFname);
	my $endDt=$startDt;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	
	
	
	if($htmlPage=~/<b>\s*Affiliate\s+SubID\s+Report\s*<\/b>/is)
	{
		
		$url=""https://users.marketleverage.com/partners/subid_report.html?custom_date_range=1&affiliate_stats_start_month=$m1&affiliate_stats_start_day=$d1&affiliate_stats_start_year=$y1&affiliate_stats_end_month=$m2&affiliate_stats_end_day=$d2&affiliate_stats_end_year=$y2&grouping_1=1&grouping_2=0&grouping_3=0&grouping_4=0&grouping_5=0&filter=0&subid=&campaign_breakdown=&program_id=s:1:&quot;0&quot;;&csv=1"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while logout.
"";
		   goto ENDPROCESS;
		}
		parseSubIDStatsInfo($resultFname,$subIDStatsInfo);
			}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Tag Select deployed creative not found to click on Download CSV.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}   
sub clickDisplayStats
{
	my ($url,$site,$htmlPage,$startDt,$AffiliateInfo)=@_;
	my $endDt=$startDt;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	
	if($htmlPage=~/<form\s+name\W+search_form\W(.*?>)/is)
	{
		$url=$1;
		$htmlPage=$';
		$url=~/action\W+(.*?)[""'\s]/is;
		$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		my $url_back=$url;
		
		
		$url=""https://users.marketleverage.com/partners/monthly_affiliate_stats.html?program_id=0&affiliate_stats_start_month=$m1&affiliate_stats_start_day=$d1&affiliate_stats_start_year=$y1&affiliate_stats_end_month=$m2&affiliate_stats_end_day=$d2&affiliate_stats_end_year=$y2&breakdown=cumulative&get_lead_info=Download+Optional+Info"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while click Display States.
"";
		   goto ENDPROCESS;
		}

		parseAffiliateInfo($resultFname,$AffiliateInfo);
		$url=""https://users.marketleverage.com/partners/monthly_affiliate_stats.html?program_id=0&affiliate_stats_start_month=$m1&affiliate_stats_start_day=$d1&affiliate_stats_start_year=$y1&affiliate_stats_end_month=$m2&affiliate_stats_end_day=$d2&affiliate_stats_end_year=$y2&breakdown=cumulative"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
		   $htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while getting record for download ststes.
"";
		   goto ENDPROCESS;
		}
											}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Form name search_form not found to click on Download Optional Info.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub parseTotalAndCompare
{
	my ($resultFname,$globalPrice1)=@_;
	my $resultFile=readFile($resultFname);
	
	my $price;
	

	
	if($resultFile=~/<b>Totals\s+for\s+report<\/b>/is)
	{
		$resultFile=$';
		$resultFile=~/<td\s+class=recordData6\s+align=right><b>(.*?)<\/b>/is;
		$price=$1;
		$price=~s/\s+//isg;
		$price=~/\s*(\W+).*?/is;
		my $symbol=$1;
		
		if ($symbol=='$')
			{
				$currFlag=1;
			}
		$price=~s/\$//isg;
		$$globalPrice1=$price;
	}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: total for report not found to get price.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}

}
sub parseAffiliateInfo
{
	my ($resultFname,$AffiliateInfo)=@_;
	if(open FILE, ""<"", ""$resultFname"")
	{
						
		
		my $index_main=0;
		my $checkFlag=0;
		my ($index_info,$index_comm);
		while (<FILE>)
		{
			my $tmp = $_;
					chop($tmp);
			$tmp=~s/""(\d+),(\d+)""/$1$2/isg;
			my @arr=split(',',$tmp);
			
			if($checkFlag==1)
			{
				my $info=$arr[$index_info];
				my $comm_info=$arr[$index_comm];
				$comm_info=~s/\$//ig;
				if($comm_info ne """")
				{
					if($comm_info ne ""0.00"")
					{
						if($info eq """")
						{
							$info = ""No subid marketleverage"";
						}
						$AffiliateInfo->[$index_main++]=$info.'##'.$comm_info;
							}
				}
			}
			if($checkFlag==0)
			{
				for(my $i=0;$i<@arr;$i++)
				{
					$arr[$i]=~s/^\s+//sg;
					$arr[$i]=~s/\s+$//sg;
					if($arr[$i]=~/^Info$/is)
					{
						$index_info=$i;
					}
					if($arr[$i]=~/^Commission$/is)
					{
						$index_comm=$i;
					}
				}
				if($index_info ne """" and $index_comm ne """")
				{
										$checkFlag=1;
				}
			}
					}
		close FILE;
	}
}
sub parseCreativeInfo
{
	my ($resultFname,$CreativeInfo)=@_;
	if(open FILE, ""<"", ""$resultFname"")
	{
						
		
		my $index_main=0;
		my $checkFlag=0;
		my ($index_info,$index_comm,$index_click);
		while (<FILE>)
		{
			my $tmp = $_;
				chop($tmp);
			$tmp=~s/""(\d+),(\d+)""/$1$2/isg;
			my @arr=split(',',$tmp);
			
			if($checkFlag==1)
			{
				my $info=$arr[$index_info];
				my $comm_info=$arr[$index_comm];
				my $click_info=$arr[$index_click];
				$comm_info=~s/\$//ig;
				if($comm_info ne """")
				{
					if($comm_info ne ""0.00"")
					{
						if($info eq """")
						{
							$info = ""No subid marketleverage"";
						}
						$CreativeInfo->[$index_main++]=$info.'##'.$comm_info;
							$clickHash{$info}=$click_info;
					}
				}
			}
			if($checkFlag==0)
			{
				for(my $i=0;$i<@arr;$i++)
				{
					$arr[$i]=~s/^\s+//sg;
					$arr[$i]=~s/\s+$//sg;
					if($arr[$i]=~/^Deployment\s*Name$/is)
					{
						$index_info=$i;
					}
					if($arr[$i]=~/^Clicks$/is)
					{
						$index_click=$i;
					}
					if($arr[$i]=~/^Total$/is)
					{
						$index_comm=$i;
					}
				}
				if($index_info ne """" and $index_comm ne """")
				{
										$checkFlag=1;
				}
			}
					}
		close FILE;
	}
}   
sub parseSubIDStatsInfo
{
	my ($resultFname,$subIDStatsInfo)=@_;
	if(open FILE, ""<"", ""$resultFname"")
	{
						
		
		my $index_main=0;
		my $checkFlag=0;
		my ($index_info,$index_comm,$index_click);
		while (<FILE>)
		{
			my $tmp = $_;
					chop($tmp);
			$tmp=~s/""(\d+),(\d+)""/$1$2/isg;
			my @arr=split(',',$tmp);
			
			if($checkFlag==1)
			{
				my $info=$arr[$index_info];
				my $comm_info=$arr[$index_comm];
				my $click_info=$arr[$index_click];
				$comm_info=~s/\$//ig;
				if($info ne """")
				{
					if($comm_info ne """")
					{
						if($comm_info ne ""0.00"" and $comm_info ne ""0"")
						{
														
							$subIDStatsInfo->[$index_main++]=$info.'##'.$comm_info;
							$clickHash{$info}=$click_info;
						}
					}
				}
			}
			if($checkFlag==0)
			{
				for(my $i=0;$i<@arr;$i++)
				{
					$arr[$i]=~s/^\s+//sg;
					$arr[$i]=~s/\s+$//sg;
					if($arr[$i]=~/^Primary Group$/is)
					{
						$index_info=$i;
					}
					if($arr[$i]=~/^Total$/is)
					{
						$index_comm=$i;
					}
					if($arr[$i]=~/^Clicks$/is)
					{
						$index_click=$i;
					}
				}
				if($index_info ne """" and $index_comm ne """")
				{
										$checkFlag=1;
				}
			}
					}
		close FILE;
	}
}
sub ParseAvailOptions

{
    	my ($formData,$resultFile)=@_; 
	my $nm;
	while($resultFile=~/<(select|input)/is)
	{
		my $tempFile;
		$resultFile=$';
		$tempFile=$';
		if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"") 
		{
			$tempFile=~/(.+?>)/is;    
			$tempFile=$1;
			if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i))){if($tempFile=~/name\W+(.*?[""'\s])/is){$nm=$1;$nm=~s/\W\z//i;
	if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) 
					{
						if($tempFile=~/value\s*=[""'](.*?[""'])/i){$tempFile=$1;$tempFile=~s/\W\z//i;
	}elsif($tempFile=~/value\s*=(.+?[\s|>])/i){$tempFile=$1;$tempFile=~s/\W\z//i;}else{$tempFile="""";}$formData->{$nm}=$tempFile;
	}
	elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
					{
						$formData->{$nm}=""1"";
					}
					elsif($tempFile=~/type\W+checkbox/i)
					{
						$formData->{$nm}="""";
					}
				}
			}
			
			
		}
		elsif($1 eq ""Select"" or $1 eq ""select"" or $1 eq ""SELECT"")
		{
			
			
			$tempFile=~/(.+?>)/is;
			$tempFile=$1;
			$tempFile=~/name\W+(.*?[""'\s|>])/is;
			$nm=$1;
			$nm=~s/\W\z//i;
			$resultFile=~/<\/select/is; 
			$resultFile=$';
			$tempFile=$`.""</select"";
			
			
			if($tempFile=~/.*(<option.*selected.*?>)/is) 
			{
				
				
				$tempFile=$1;
				if($tempFile=~/value\s*=\s*[""'](.*?[""'])/i)
				{
					$tempFile=$1;
					$tempFile=~s/\W\z//i;
				}
				elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
				{
					$tempFile=$1;
					$tempFile=~s/\W\z//i;
				}
				else
				{
					$tempFile="""";
				}
			}
			else
			{
				$tempFile="""";
			}
			$formData->{$nm}=$tempFile;
			}
		$nm="""";  
	}

	return 1;
}
sub writeToFile
{
	my ($fileName,$content,$htmlFlag)=@_;
	
	open OUT, "">$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub writeToFile_err
{
	my ($fileName,$content,$htmlFlag)=@_;

	open OUT, "">>$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub readFile
{
	my $file = shift;
    if(wantarray())
    {
	open(INP,$file);
	my @line = <INP>;
	close(INP);
	return @line;
    }
    else
    {
	undef($/);
	open(INP,$file) or print ""failed"";
	my $line = <INP>;
	close(INP);
	$/ = ""
"";
	return $line;
    }
}
sub dateNegate
{  
	my ($d1,$numDays) = @_;
	$d1=~s/\s//g;
	$d1=~s/\W/\//g;
	my $dysInMonth;
	my($day,$mon,$yr) =split(""\/"",$d1);
		
		
		if(($day - $numDays)<=0)
		{
			
			if($mon == 1)
			{
				
				$yr=$yr-1;
				$mon=12;
			}
			else
			{
				
				$mon=$mon-1;
			}
			$dysInMonth=daysInMonth($mon,$yr);
			$day=$dysInMonth+($day-$numDays);

		}
		else
		{
			$day=$day-$numDays;
			$numDays=0;
		}
		
	return $day.""/"".$mon.""/"".$yr;
}
sub daysInMonth { 
            
	my ($theMonth,$theYear) = @_;
	my @mon=(
		""31"",
		""28"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31""
	);
	
	my $dys = $mon[$theMonth-1];	
	
	if ($theMonth == 2) 
	{ 
	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
		{
			$dys +=1; 
		}
	}
	
return $dys;
}

sub dateCompare 
{
	my ($d1,$d2) = @_;
	$d1=~s/\s//g;
	$d2=~s/\s//g;
	$d1=~s/\W/\//g;
	$d2=~s/\W/\//g;
	
	my($day1,$mon1,$yr1) =split(""\/"",$d1);
	my($day2,$mon2,$yr2) =split(""\/"",$d2);
	
	if($yr1>$yr2)
	{return 1;}
	elsif($yr1<$yr2)
	{return -1;}
	elsif($mon1>$mon2)
	{return 1;}
	elsif($mon1<$mon2)
	{return -1;}
	elsif($day1>$day2)
	{return 1;}
	elsif($day1<$day2)
	{return -1;}
	else
	{return 0;}
}
sub dateAdd
{  
	my ($d1,$numDays) = @_;
	$d1=~s/\s//g;
	$d1=~s/\W/\//g;
	my $dysInMonth;
	my($day,$mon,$yr) =split(""\/"",$d1);

	while($numDays>0)
	{
		
	$dysInMonth=daysInMonth($mon,$yr);

		if($numDays-($dysInMonth-$day)>0)
		{
			$numDays=$numDays-($dysInMonth-$day);
			$day=0;
			$mon=($mon%12)+1;
			if($mon==1)
			{
				$yr=$yr+1;
			}
			
			
		}
		else
		{
			$day=$numDays+$day;
			$numDays=0;
		}
		
	}
	
	
	
	return $day.""/"".$mon.""/"".$yr;
}
sub dateDiff
{ 
	my ($dt1,$dt2) = @_;
	my $dt3;
	my $dys=0;
	my $flg=dateCompare($dt1,$dt2);
	
	if($flg==-1)
	{
		$dt3=$dt1;
		$dt1=$dt2;
		$dt2=$dt3;
	}
	elsif($flg==0)
	{
		return 0;
	}
	my ($day1,$mon1,$yr1)=split(""\/"",$dt1);
	my ($day2,$mon2,$yr2)=split(""\/"",$dt2);
	
	if(($yr1-$yr2)>1)
	{
		$dys=($yr1-$yr2-1)*365;
		$dt2=dateAdd($dt2,$dys);
	}
	while(dateCompare($dt1,$dt2)!=0)
	{
		$dt2=dateAdd($dt2,1);
		++$dys;
	}
	return $dys;
}
sub logout
{
	my ($logOutBufferFile,$url)=@_;
	
	$url='https://users.marketleverage.com/logout.html';
	my $response = $agent->get($url);
	if ($response->is_success)
	{
	   $htmlPage=$response->content;
	   writeToFile($resultFname,$htmlPage,1);
	}
	else
	{
	   print ""$u_name :: $theTime :: Could not get correct response while logout.
"";
	   return;
	}
}
";
            // The caller receives the script source only; nothing here runs it.
            return script;
        }
        /// <summary>
        /// Returns the script that fetches the current month, from the 1st up to today. Apart from
        /// the start date and the "monthly" file names it follows the same steps and output format
        /// as Get_All_marketleverage.
        /// </summary>
        public string Get_Month_marketleverage()
        {
            // Here the start date is fixed to '1/'.month.'/'.year, so the range always stays
            // inside one calendar month and the outer loop runs its body once. On the 1st of a
            // month, the start and end dates are the same day and exactly one day is fetched. Work
            // and log file names carry "monthly" in place of "today". This lets the two scripts
            // run with the same unique id without sharing cookie or result files.
            string script = @"use strict;use WWW::Mechanize;use HTTP::Cookies;my $commandline ='';while (@ARGV) {  $commandline = ""$commandline""."" "".shift(@ARGV);}my @commargs;@commargs = split /\#\#/, $commandline;
my $dir=$commargs[8];$dir =~ s/ //g;my $html=$commargs[7];$html =~ s/ //g;my $site = $commargs[0];$site =~ s/ //g;my $user  = $commargs[1];$user =~ s/ //g;my $pass = $commargs[2];$pass =~ s/ //g;my $unid = $commargs[3];my $u_name = $commargs[6];$u_name =~ s/^\s+//g;$u_name =~ s/\s+$//g;my $sess = $commargs[7];my $dateFormat_cmd = $commargs[8];$dateFormat_cmd =~ s/ //g;my $startDt=$commargs[9];$startDt =~ s/ //g;my $endDt=$commargs[10];$endDt =~ s/ //g;my $date_t;my @subIDStatsInfo;my $index_main=0;my $outStr;my %clickHash;my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();my $year = 1900 + $yearOffset;$month=$month+1;my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";my $endDt=$dayOfMonth.'/'.$month.'/'.$year;my $startDt='1/'.$month.'/'.$year;my $endDtTemp=$endDt;my $dir = '';my $html=$dir."""";my $headerFname=$html.$unid.""marketLeverage_reort_monthly_c_lw.txt"";my $resultFname=$html.$unid.""marketLeverage_reort_monthly_lw.html"";my $cookFile=$html.$unid.""cook_MarketLeverage_reort_monthly_lw.txt"";my $err_log = $html.$unid.""marketleverage_repmonthlyErrorLog_lw.txt"";my $err_log1 = $html.$unid.""M_monthly_autoErrorLog.txt"";my $logFile=$html.$unid.""monthly_autoLog.txt"";my $agent = WWW::Mechanize->new();$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");$agent->timeout(60);$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",
                                     autosave => 1));my $url=$site;my $content ="""";my $errMessageString;my $emailString="""";my $emailStringFlag=0;my $emailStringMaxFlag=0;my $global_webCurr_Bid="""";my $outEmailString="""";my $count=1;my $flag=0;my $flag1=0;my $currFlag=0;my $range=20;my $flag2=0;my $logOutBufferFile;my ($htmlPage,$htmlPageBuffer);my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();my $year = 1900 + $yearOffset;$month=$month+1;my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";my $url='http://marketleverage.com/';my $site=$url;my $response = $agent->get($url);
if ($response->is_success)
{		$htmlPage=$response->content;
       writeToFile($resultFname,$htmlPage,1);
}
else
{
       print ""ERROR 
"";
       goto ENDPROCESS;
}
login(\$htmlPage,$user,$pass);my $htmlPage=readFile($resultFname);checkForLogin($resultFname);clickYOURSTATS($url,\$site,$htmlPage);$htmlPageBuffer=readFile($resultFname);$logOutBufferFile=$htmlPageBuffer;my $resultFile=$htmlPageBuffer;my $nm;my %currency=(
""1"" => ""USD"",
			  ""2"" => ""EUR"",
			  ""3"" => ""GBP""
			  );while(dateCompare($endDt,$endDtTemp)>=0){	my($day1,$mon1,$yr1) =split(""\/"",$startDt);	my $daysInMonth=daysInMonth($mon1,$yr1);	$endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;	my $endDt1;	if(dateCompare($endDt,$endDtTemp)>=0)	{		$endDt1=$endDtTemp;	}	else	{		$endDt1=$endDt;	}	my $numDays=dateDiff($endDt1,$startDt);	for(my $i=0;$i<=$numDays;$i++)	{		my ($d1,$m1,$y1)=split(""/"",$startDt);		$startDt=int($d1).""/"".int($m1).""/"".$y1;		$d1=""0"".int($d1) if($d1<10);		$m1=""0"".int($m1) if($m1<10);		$date_t=$y1.'-'.$m1.'-'.$d1;		my $totalAmount;		@subIDStatsInfo=();	my %finalHash;		my (@AffiliateInfo,@CreativeInfo,@subIDStatsInfo);		my ($gloabalDiff,$gloabalDiffCreative,$globalPrice1,$globalPrice2);		@AffiliateInfo=();		@CreativeInfo=();		$gloabalDiff="""";$gloabalDiffCreative="""";$globalPrice1="""";$globalPrice2="""";$flag2=0;my %finalHash;$totalAmount="""";		clickDisplayStats($url,$site,$htmlPageBuffer,$startDt,\@AffiliateInfo);		parseTotalAndCompare($resultFname,\$globalPrice1);	GetStatsDeployedCreative($url,$site,$htmlPageBuffer,$startDt,\@CreativeInfo);clickGetSubIDStats($url,$site,$htmlPageBuffer,$startDt,\@subIDStatsInfo);
	
		for(my $i=0;$i<@AffiliateInfo;$i++)
		{
			my ($val1,$val2)=split(""##"",$AffiliateInfo[$i]);
			$val1=~s/^\s+//is;
			$val1=~s/\s+$//is;
			$val2=~s/^\s+//is;
			$val2=~s/\s+$//is;
			$val2=sprintf(""%.2f"",$val2);
			if(exists($finalHash{$val1}))
			{
				$finalHash{$val1}=$finalHash{$val1}+$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
			else
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
		}
		for(my $i=0;$i<@CreativeInfo;$i++)
		{
			my ($val1,$val2)=split(""##"",$CreativeInfo[$i]);
			$val1=~s/^\s+//is;
			$val1=~s/\s+$//is;
			$val2=~s/^\s+//is;
			$val2=~s/\s+$//is;
			$val2=sprintf(""%.2f"",$val2);
			if(exists($finalHash{$val1}))
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
			else
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
		}
		
		for(my $i=0;$i<@subIDStatsInfo;$i++)
		{
			my ($val1,$val2)=split(""##"",$subIDStatsInfo[$i]);
			$val1=~s/^\s+//is;
			$val1=~s/\s+$//is;
			$val2=~s/^\s+//is;
			$val2=~s/\s+$//is;
			$val2=sprintf(""%.2f"",$val2);
			if(exists($finalHash{$val1}))
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
			else
			{
				$finalHash{$val1}=$val2;
				$finalHash{$val1}=sprintf(""%.2f"",$finalHash{$val1});
			}
		}
		my $nm;
		my $tot;
		foreach $nm (keys %finalHash)
		{
			my $price_value=$finalHash{$nm};
			$tot+=$price_value;
			$totalAmount=$tot;
		}
		$globalPrice1=sprintf(""%.2f"",$globalPrice1);
		$tot=sprintf(""%.2f"",$tot);
		my $diff=$globalPrice1 -$tot;
		$diff=sprintf(""%.2f"",$diff);
		if($diff > 0)
		{
			$globalPrice2=$diff;
		}
		my $nm;
		foreach $nm (keys %finalHash)
		{
			
			$nm =~ s/'/\'/ig;
			$finalHash{$nm} =~ s/'/\'/ig;
			
			$finalHash{$nm} =~ s/^\s+//ig;
			$finalHash{$nm} =~ s/\s+$//ig;
			if(!($finalHash{$nm} =~/^0.00$/is))
			{
				if($nm eq ""No subid marketleverage"")
				{
				if($globalPrice2 ne """")
				{
				if(!($globalPrice2=~/^0.00$/is))
				{
					$globalPrice2 = $globalPrice2 + $finalHash{$nm};
					$finalHash{$nm}=$globalPrice2;
					$flag2=2;
										
				}
				}
				}
				$flag=2;
			}
		}
		if($globalPrice2 ne """" && $flag2 != 2)
		{
			$nm=""No subid marketleverage"";
			if(!($globalPrice2=~/^0.00$/is))
				{
					$globalPrice2=$globalPrice2;
							
				}
			$finalHash{$nm}=$globalPrice2;
		}
		
		$totalAmount=sprintf(""%.2f"",$totalAmount);
		if($totalAmount ne """")
		{
			if($totalAmount ne ""0"")
				{
					if(!($totalAmount=~/^0.00$/is))
					{
						if($globalPrice2 ne """")
						{
							$totalAmount=$totalAmount+$globalPrice2;
						}
											
					}
				}
					}
		foreach $nm (keys %finalHash)
		{
			
			$nm =~ s/'/\'/ig;
			$finalHash{$nm} =~ s/'/\'/ig;
			
			$finalHash{$nm} =~ s/^\s+//ig;
			$finalHash{$nm} =~ s/\s+$//ig;
			if(!($finalHash{$nm} =~/^0.00$/is))
			{
				$outStr.=$nm.'::'.$finalHash{$nm}.'::'.$clickHash{$nm}.'##';;
				$flag=2;
			
			}
			if($outStr=~/\#\#$/)
			{
				$outStr=~s/\#\#$//isg;
					$outStr.='#____#'.$date_t;
				$outStr.='#______#'."""".""USD
"";
			
			}
			
			
		}
			$startDt=dateAdd($startDt,1);
		my $random_number = int(rand($range));
		sleep($random_number);
	}
	$startDt=dateAdd($endDtTemp,1);
	$endDtTemp=$startDt;}ENDPROCESS:if($outStr ne """"){	print $outStr.""
"";}else{	print ""Failed
"";	}logout($logOutBufferFile);;unlink($headerFname);unlink($resultFname);unlink($cookFile);exit;
sub login
{
	my ($htmlPage,$user,$pass)=@_;
	if($$htmlPage=~/<form.*?action\W+(.*?)[""']/is)
	{		my $url=$1;		$$htmlPage=$';		$$htmlPage=~/<\/form>/is;		$$htmlPage=$`;		my %formData;		ParseAvailOptions(\%formData,$$htmlPage);
		$formData{'DL_AUTH_USERNAME'}=$user;
		$formData{'DL_AUTH_PASSWORD'}=$pass;
		$formData{'submit'}='LOGIN';
		$site=$url;
		my $response = $agent->post($url,\%formData);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.
"";
			writeToFile_err($err_log, $errMessageString);
			goto ENDPROCESS;
		}	}
	else	{
		my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.
"";
				writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub checkForLogin
{
	my ($resultFname) = @_;
	my $resultFile = readFile($resultFname);
	if($resultFile=~/The email address or password you entered is invalid/is)
	{
		my $tmpStr=$theTime. ' UserName:- '.$user.'& Password: ***** are not correct for the '. $site;
		writeToFile($logFile,$tmpStr,1);
		goto ENDPROCESS;
	}
}
sub clickYOURSTATS
{
	my ($url,$site,$htmlPage)=@_;
	$htmlPage=~s/<!--.*?-->//ig;
	$htmlPage=~s/\&nbsp\;/ /ig;
	if($htmlPage=~/<img name=""menu5_r2_c7""/is)
	{
		$htmlPage=$`;
		$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$url=$1;
		$$site=$url;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while clickYOURSTATS.
"";
goto ENDPROCESS;
		}		
		}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Link Overall Stats not found.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub GetStatsDeployedCreative
{
	my ($url,$site,$htmlPage,$startDt,$CreativeInfo)=@_;
	$htmlPage=~s/<!--.*?-->//ig;
	$htmlPage=~s/\&nbsp\;/ /ig;
	my $endDt=$startDt;
	
	if($htmlPage=~/>\s*Get\s+Stats\s+for\s+Deployed\s+Creative\s*</is)
	{
		$htmlPage=$`;
		$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while GetStatsDeployedCreative.
"";
			 goto ENDPROCESS;
		}		
	DisplayStatsForCreative($url,$site,$resultFname,$startDt,$CreativeInfo);
				}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Link Get Stats for Deployed Creative not found.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub clickGetSubIDStats
{
	my ($url,$site,$htmlPage,$startDt,$subIDStatsInfo)=@_;
	$htmlPage=~s/<!--.*?-->//ig;
	$htmlPage=~s/\&nbsp\;/ /ig;
	my $endDt=$startDt;
	
	if($htmlPage=~/>\s*Get\s+SubID\s+Stats\s*</is)
	{
		$htmlPage=$`;
		$htmlPage=~/.*href\W+(.*?)[""'\s]/is;
		$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while click Get Sub Id States.
"";
		   goto ENDPROCESS;
		}
		getSubIDStatsSetDate($url,$site,$resultFname,$startDt,$subIDStatsInfo);
		}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Link Get Stats for Deployed Creative not found.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
   
sub DisplayStatsForCreative
{
	
	my ($url,$site,$resultFname,$startDt,$CreativeInfo)=@_;
	
	my $htmlPage=readFile($resultFname);
	my $endDt=$startDt;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	
	
	
	if($htmlPage=~/Select\s+deployed\s+creative\s*:/is)
	{
		my $tempPage=$`;
		$htmlPage=$';
		$tempPage=~/.*<form.*?action\W+(.*?)[""']/is;
		$url=$1;
		$tempPage=$';
		$htmlPage=$tempPage.$htmlPage;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		
		$url=$url.""?deployed_creative=all&creative_stats_start_month=$m1&creative_stats_start_day=$d1&creative_stats_start_year=$y1&creative_stats_end_month=$m2&creative_stats_end_day=$d2&creative_stats_end_year=$y2&get_csv=Download+CSV"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
			writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
			 print ""$u_name :: $theTime :: Could not get correct response while Select deployed creative.
"";
			 goto ENDPROCESS;
		}		
	parseCreativeInfo($resultFname,$CreativeInfo);
			}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Tag Select deployed creative not found to click on Download CSV.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub getSubIDStatsSetDate
{
		my ($url,$site,$resultFname,$startDt,$subIDStatsInfo)=@_;
		
	my $htmlPage=readFile($resultFname);
	my $endDt=$startDt;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	
	
	
	if($htmlPage=~/<b>\s*Affiliate\s+SubID\s+Report\s*<\/b>/is)
	{
		
		$url=""https://users.marketleverage.com/partners/subid_report.html?custom_date_range=1&affiliate_stats_start_month=$m1&affiliate_stats_start_day=$d1&affiliate_stats_start_year=$y1&affiliate_stats_end_month=$m2&affiliate_stats_end_day=$d2&affiliate_stats_end_year=$y2&grouping_1=1&grouping_2=0&grouping_3=0&grouping_4=0&grouping_5=0&filter=0&subid=&campaign_breakdown=&program_id=s:1:&quot;0&quot;;&csv=1"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while logout.
"";
		   goto ENDPROCESS;
		}
		parseSubIDStatsInfo($resultFname,$subIDStatsInfo);
			}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Tag Select deployed creative not found to click on Download CSV.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}   
sub clickDisplayStats
{
	my ($url,$site,$htmlPage,$startDt,$AffiliateInfo)=@_;
	my $endDt=$startDt;
	my ($d1,$m1,$y1)=split(""/"",$startDt);
	my ($d2,$m2,$y2)=split(""/"",$endDt);
	
	if($htmlPage=~/<form\s+name\W+search_form\W(.*?>)/is)
	{
		$url=$1;
		$htmlPage=$';
		$url=~/action\W+(.*?)[""'\s]/is;
		$url=$1;
		$site=~/(.*?\/\/.*\/)/is;
		$url=$1.$url;
		my $url_back=$url;
		
		
		$url=""https://users.marketleverage.com/partners/monthly_affiliate_stats.html?program_id=0&affiliate_stats_start_month=$m1&affiliate_stats_start_day=$d1&affiliate_stats_start_year=$y1&affiliate_stats_end_month=$m2&affiliate_stats_end_day=$d2&affiliate_stats_end_year=$y2&breakdown=cumulative&get_lead_info=Download+Optional+Info"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
			$htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while click Display States.
"";
		   goto ENDPROCESS;
		}

		parseAffiliateInfo($resultFname,$AffiliateInfo);
		$url=""https://users.marketleverage.com/partners/monthly_affiliate_stats.html?program_id=0&affiliate_stats_start_month=$m1&affiliate_stats_start_day=$d1&affiliate_stats_start_year=$y1&affiliate_stats_end_month=$m2&affiliate_stats_end_day=$d2&affiliate_stats_end_year=$y2&breakdown=cumulative"";
		my $response = $agent->get($url);
		if ($response->is_success)
		{
		   $htmlPage=$response->content;
		   writeToFile($resultFname,$htmlPage,1);
		}
		else
		{
		   print ""$u_name :: $theTime :: Could not get correct response while getting record for download ststes.
"";
		   goto ENDPROCESS;
		}
											}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: Form name search_form not found to click on Download Optional Info.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}
}
sub parseTotalAndCompare
{
	my ($resultFname,$globalPrice1)=@_;
	my $resultFile=readFile($resultFname);
	
	my $price;
	

	
	if($resultFile=~/<b>Totals\s+for\s+report<\/b>/is)
	{
		$resultFile=$';
		$resultFile=~/<td\s+class=recordData6\s+align=right><b>(.*?)<\/b>/is;
		$price=$1;
		$price=~s/\s+//isg;
		$price=~/\s*(\W+).*?/is;
		my $symbol=$1;
		
		if ($symbol=='$')
			{
				$currFlag=1;
			}
		$price=~s/\$//isg;
		$$globalPrice1=$price;
	}
	else
	{
		my $errMessageString=""$u_name :: $theTime :: total for report not found to get price.
"";
		writeToFile_err($err_log, $errMessageString);
		goto ENDPROCESS;
	}

}
sub parseAffiliateInfo
{
	my ($resultFname,$AffiliateInfo)=@_;
	if(open FILE, ""<"", ""$resultFname"")
	{
						
		
		my $index_main=0;
		my $checkFlag=0;
		my ($index_info,$index_comm);
		while (<FILE>)
		{
			my $tmp = $_;
					chop($tmp);
			$tmp=~s/""(\d+),(\d+)""/$1$2/isg;
			my @arr=split(',',$tmp);
			
			if($checkFlag==1)
			{
				my $info=$arr[$index_info];
				my $comm_info=$arr[$index_comm];
				$comm_info=~s/\$//ig;
				if($comm_info ne """")
				{
					if($comm_info ne ""0.00"")
					{
						if($info eq """")
						{
							$info = ""No subid marketleverage"";
						}
						$AffiliateInfo->[$index_main++]=$info.'##'.$comm_info;
							}
				}
			}
			if($checkFlag==0)
			{
				for(my $i=0;$i<@arr;$i++)
				{
					$arr[$i]=~s/^\s+//sg;
					$arr[$i]=~s/\s+$//sg;
					if($arr[$i]=~/^Info$/is)
					{
						$index_info=$i;
					}
					if($arr[$i]=~/^Commission$/is)
					{
						$index_comm=$i;
					}
				}
				if($index_info ne """" and $index_comm ne """")
				{
										$checkFlag=1;
				}
			}
					}
		close FILE;
	}
}
sub parseCreativeInfo
{
	my ($resultFname,$CreativeInfo)=@_;
	if(open FILE, ""<"", ""$resultFname"")
	{
						
		
		my $index_main=0;
		my $checkFlag=0;
		my ($index_info,$index_comm,$index_click);
		while (<FILE>)
		{
			my $tmp = $_;
				chop($tmp);
			$tmp=~s/""(\d+),(\d+)""/$1$2/isg;
			my @arr=split(',',$tmp);
			
			if($checkFlag==1)
			{
				my $info=$arr[$index_info];
				my $comm_info=$arr[$index_comm];
				my $click_info=$arr[$index_click];
				$comm_info=~s/\$//ig;
				if($comm_info ne """")
				{
					if($comm_info ne ""0.00"")
					{
						if($info eq """")
						{
							$info = ""No subid marketleverage"";
						}
						$CreativeInfo->[$index_main++]=$info.'##'.$comm_info;
							$clickHash{$info}=$click_info;
					}
				}
			}
			if($checkFlag==0)
			{
				for(my $i=0;$i<@arr;$i++)
				{
					$arr[$i]=~s/^\s+//sg;
					$arr[$i]=~s/\s+$//sg;
					if($arr[$i]=~/^Deployment\s*Name$/is)
					{
						$index_info=$i;
					}
					if($arr[$i]=~/^Clicks$/is)
					{
						$index_click=$i;
					}
					if($arr[$i]=~/^Total$/is)
					{
						$index_comm=$i;
					}
}if($index_info ne """" and $index_comm ne """")
				{
										$checkFlag=1;
				}
			}
					}
		close FILE;
	}
}   
sub parseSubIDStatsInfo
{
	my ($resultFname,$subIDStatsInfo)=@_;
	if(open FILE, ""<"", ""$resultFname"")
	{
						
		
		my $index_main=0;
		my $checkFlag=0;
		my ($index_info,$index_comm,$index_click);
		while (<FILE>)
		{
			my $tmp = $_;
					chop($tmp);
			$tmp=~s/""(\d+),(\d+)""/$1$2/isg;
			my @arr=split(',',$tmp);
			
			if($checkFlag==1)
			{
				my $info=$arr[$index_info];
				my $comm_info=$arr[$index_comm];
				my $click_info=$arr[$index_click];
				$comm_info=~s/\$//ig;
				if($info ne """")
				{
					if($comm_info ne """")
					{
						if($comm_info ne ""0.00"" and $comm_info ne ""0"")
						{
														
							$subIDStatsInfo->[$index_main++]=$info.'##'.$comm_info;
							$clickHash{$info}=$click_info;
						}
					}
				}
			}
			if($checkFlag==0)
			{
				for(my $i=0;$i<@arr;$i++)
				{
					$arr[$i]=~s/^\s+//sg;
					$arr[$i]=~s/\s+$//sg;
					if($arr[$i]=~/^Primary Group$/is)
					{
						$index_info=$i;
					}
					if($arr[$i]=~/^Total$/is)
					{
						$index_comm=$i;
					}
					if($arr[$i]=~/^Clicks$/is)
					{
						$index_click=$i;
					}
				}
				if($index_info ne """" and $index_comm ne """")
				{
										$checkFlag=1;
				}
			}
					}
		close FILE;
	}
}
sub ParseAvailOptions{    
	my ($formData,$resultFile)=@_; 
	my $nm;
	while($resultFile=~/<(select|input)/is)
	{
		my $tempFile;
		$resultFile=$';
		$tempFile=$';
		if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"") 
		{
			$tempFile=~/(.+?>)/is;    
			$tempFile=$1;
			if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i))){if($tempFile=~/name\W+(.*?[""'\s])/is){$nm=$1;$nm=~s/\W\z//i;
	if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) 
					{
						if($tempFile=~/value\s*=[""'](.*?[""'])/i){$tempFile=$1;$tempFile=~s/\W\z//i;
	}elsif($tempFile=~/value\s*=(.+?[\s|>])/i){$tempFile=$1;$tempFile=~s/\W\z//i;}else{$tempFile="""";}$formData->{$nm}=$tempFile;
	}
					elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
					{
						$formData->{$nm}=""1"";
					}
					elsif($tempFile=~/type\W+checkbox/i)
					{
						$formData->{$nm}="""";
					}
				}
			}
			
			
		}
		elsif($1 eq ""Select"" or $1 eq ""select"" or $1 eq ""SELECT"")
		{
			
			
			$tempFile=~/(.+?>)/is;
			$tempFile=$1;
			$tempFile=~/name\W+(.*?[""'\s|>])/is;
			$nm=$1;
			$nm=~s/\W\z//i;
			$resultFile=~/<\/select/is; 
			$resultFile=$';
			$tempFile=$`.""</select"";
			
			
			if($tempFile=~/.*(<option.*selected.*?>)/is) 
			{
				
				
				$tempFile=$1;
				if($tempFile=~/value\s*=\s*[""'](.*?[""'])/i)
				{
					$tempFile=$1;
					$tempFile=~s/\W\z//i;
				}
				elsif($tempFile=~/value\s*=(.+?[\s|>])/i)
				{
					$tempFile=$1;
					$tempFile=~s/\W\z//i;
				}
				else
				{
					$tempFile="""";
				}
			}
			else
			{
				$tempFile="""";
			}
			$formData->{$nm}=$tempFile;
			}
		$nm="""";  
	}

	return 1;
}
sub writeToFile
{
	my ($fileName,$content,$htmlFlag)=@_;
	
	open OUT, "">$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub writeToFile_err
{
	my ($fileName,$content,$htmlFlag)=@_;

	open OUT, "">>$fileName"" or print ""Cannot open $fileName for write :$!"";
	print OUT ""$content"";
	close OUT;
}
sub readFile
{
	my $file = shift;
    if(wantarray())
    {
	open(INP,$file);
	my @line = <INP>;
	close(INP);
	return @line;
    }
    else
    {
	undef($/);
	open(INP,$file) or print ""failed"";
	my $line = <INP>;
	close(INP);
	$/ = ""
"";
	return $line;
    }
}
sub dateNegate
{  
	my ($d1,$numDays) = @_;
	$d1=~s/\s//g;
	$d1=~s/\W/\//g;
	my $dysInMonth;
	my($day,$mon,$yr) =split(""\/"",$d1);
		
		
		if(($day - $numDays)<=0)
		{
			
			if($mon == 1)
			{
				
				$yr=$yr-1;
				$mon=12;
			}
			else
			{
				
				$mon=$mon-1;
			}
			$dysInMonth=daysInMonth($mon,$yr);
			$day=$dysInMonth;

		}
		else
		{
			$day=$day-$numDays;
			$numDays=0;
		}
		
	return $day.""/"".$mon.""/"".$yr;
}
sub daysInMonth { 
            
	my ($theMonth,$theYear) = @_;
	my @mon=(
		""31"",
		""28"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31"",
		""31"",
		""30"",
		""31"",
		""30"",
		""31""
	);
	
	my $dys = $mon[$theMonth-1];	
	
	if ($theMonth == 2) 
	{ 
	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
		{
			$dys +=1; 
		}
	}
	
return $dys;
}

sub dateCompare 
{
	my ($d1,$d2) = @_;
	$d1=~s/\s//g;
	$d2=~s/\s//g;
	$d1=~s/\W/\//g;
	$d2=~s/\W/\//g;
	
	my($day1,$mon1,$yr1) =split(""\/"",$d1);
	my($day2,$mon2,$yr2) =split(""\/"",$d2);
	
	if($yr1>$yr2)
	{return 1;}
	elsif($yr1<$yr2)
	{return -1;}
	elsif($mon1>$mon2)
	{return 1;}
	elsif($mon1<$mon2)
	{return -1;}
	elsif($day1>$day2)
	{return 1;}
	elsif($day1<$day2)
	{return -1;}
	else
	{return 0;}
}
sub dateAdd
{  
	my ($d1,$numDays) = @_;
	$d1=~s/\s//g;
	$d1=~s/\W/\//g;
	my $dysInMonth;
	my($day,$mon,$yr) =split(""\/"",$d1);

	while($numDays>0)
	{
		
	$dysInMonth=daysInMonth($mon,$yr);

		if($numDays-($dysInMonth-$day)>0)
		{
			$numDays=$numDays-($dysInMonth-$day);
			$day=0;
			$mon=($mon%12)+1;
			if($mon==1)
			{
				$yr=$yr+1;
			}
			
			
		}
		else
		{
			$day=$numDays+$day;
			$numDays=0;
		}
		
	}
	
	
	
	return $day.""/"".$mon.""/"".$yr;
}
sub dateDiff
{ 
	my ($dt1,$dt2) = @_;
	my $dt3;
	my $dys=0;
	my $flg=dateCompare($dt1,$dt2);
	
	if($flg==-1)
	{
		$dt3=$dt1;
		$dt1=$dt2;
		$dt2=$dt3;
	}
	elsif($flg==0)
	{
		return 0;
	}
	my ($day1,$mon1,$yr1)=split(""\/"",$dt1);
	my ($day2,$mon2,$yr2)=split(""\/"",$dt2);
	
	if(($yr1-$yr2)>1)
	{
		$dys=($yr1-$yr2-1)*365;
		$dt2=dateAdd($dt2,$dys);
	}
	while(dateCompare($dt1,$dt2)!=0)
	{
		$dt2=dateAdd($dt2,1);
		++$dys;
	}
	return $dys;
}
sub logout
{
	my ($logOutBufferFile,$url)=@_;
	
	$url='https://users.marketleverage.com/logout.html';
	my $response = $agent->get($url);
	if ($response->is_success)
	{
	   $htmlPage=$response->content;
	   writeToFile($resultFname,$htmlPage,1);
	}
	else
	{
	   print ""$u_name :: $theTime :: Could not get correct response while logout.
"";
	   return;
	}
}
";
            // As above, the Perl text is returned unchanged for the caller to write out and run.
            return script;
        }
    }
}
