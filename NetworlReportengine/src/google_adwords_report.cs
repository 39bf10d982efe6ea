/*
 * Supplies Perl source text that the report engine can run to pull daily campaign spend from a
 * Google AdWords account. Each script keeps one agent with a cookie file, signs in, and then asks
 * the CampaignSummary page for one day at a time. In that table, only rows whose status starts
 * with "Aktiv" and whose cost is non-zero are kept. The cost is read in German number format, so
 * "1.234,56" becomes "1234.56". Each kept campaign becomes a line
 * "name::cost::clicks#____#yyyy-mm-dd#______#EUR". The script reads the date from the returned
 * page's dateField and splits it on dots, so "05.03.2024" gives "2024-03-05".
 */
namespace NetworlReportengine {
    /// <summary>
    /// Holds two ready-made Perl scripts for the report engine, each returned as one verbatim C#
    /// string, so every double quote inside the Perl source is written twice and must stay doubled
    /// when the scripts are edited. Both scripts take a single command line joined by spaces and
    /// split on "##" into site, user, password, a file prefix and a display name. Spaces are
    /// stripped from the first three, so a password that contains a space reaches the login form
    /// without it. Both scripts sign in through the same three-step redirect chain and read the
    /// campaign summary one day at a time. They print either the collected lines or "Failed", then
    /// always log out and delete their working files. The two scripts differ only in the date range
    /// they cover, the names of their working files and their date-subtraction helper.
    /// </summary>
    public class google_adwords_report {
        /// <summary>
        /// The daily script starts two days before today, using its own dateNegate. Example: today
        /// 1/3/2024 gives 1-2=-1, so the month becomes 2 and the day becomes daysInMonth(2,2024)=29
        /// plus -1, which is 28/2/2024. The outer loop then runs two passes. The first covers 28/2
        /// to 29/2: dateDiff gives 1, so there are two fetches. dateAdd(29/2,1) then yields
        /// 1/3/2024, and the second pass fetches only that day. Any failure jumps to ENDPROCESS,
        /// which still prints every line collected for earlier days.
        /// </summary>
        public string Get_All_Google() {
            return @"#!/usr/bin/perl
use strict;
use LWP::UserAgent;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {
  $commandline = ""$commandline""."" "".shift(@ARGV);
}
my @commargs;
@commargs = split /\##/, $commandline;
my $site = $commargs[0];
$site =~ s/ //g;
my $user  = $commargs[1];
$user =~ s/ //g;
my $pass = $commargs[2];
$pass =~ s/ //g;
my $unid = $commargs[3];
my $u_name = $commargs[4];
$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;
my $date_t;
my $finalTotal;
my $outStr;
my $range=20;
my $date_t;
my %subIDStatsInfo1;
my ($htmlPage,$htmlPageBuffer);
my %currency=(""1"" => ""USD"",
              ""2"" => ""EUR"",
              ""3"" => ""GBP"");
my $outStr;
################### To get time
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $endDt=$dayOfMonth.'/'.$month.'/'.$year;
my $tmpendDt1=$endDt;
$tmpendDt1=dateNegate($tmpendDt1,2);
my $startDt=$tmpendDt1;
my $endDtTemp=$endDt;
##################
my $dir = '';
my $html=$dir.""""; 
my $resultFname=$html.$unid.""google-adwords_today.html"";
my $headerFname=$html.$unid.""google-adwords_today_c.txt"";
my $cookFile=$html.$unid.""cook_google-adwords_today.txt"";
my $err_log = $html.$unid.""google-adwords_repTodayErrorLog.txt"";
########################################################################
my $agent = LWP::UserAgent->new;
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));
#########################################################################
my $url='https://www.google.com/accounts/ServiceLoginBox?service=adwords&hl=de&ltmpl=login&ifr=true&passive=true&skipvpage=true&rm=hide&fpui=1&nui=15&alwf=true&continue=https://adwords.google.com/select/gaiaauth%3Fapt=None&followup=https://adwords.google.com/select/gaiaauth%3Fapt=None';
my $site=$url;
#my $req = HTTP::Request->new(GET => $url);
my $response = $agent->get($url);
if ($response->is_success) 
{
        $htmlPage=$response->content;
        writeToFile($resultFname,$htmlPage,1);
}
else
{
       goto ENDPROCESS;
}
login(\$htmlPage,$user,$pass);
my %finalHash;
####################################
while(dateCompare($endDt,$endDtTemp)>=0)
{
    my($day1,$mon1,$yr1) =split(""\/"",$startDt);
    my $daysInMonth=daysInMonth($mon1,$yr1);
    $endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;
    my $endDt1;
    if(dateCompare($endDt,$endDtTemp)>=0)
    {
        $endDt1=$endDtTemp;
    }
    else
    {
        $endDt1=$endDt;
    }
    my $numDays=dateDiff($endDt1,$startDt);
    for(my $i=0;$i<=$numDays;$i++)
    {   
        my ($d1,$m1,$y1)=split(""/"",$startDt);
        $startDt=int($d1).""/"".int($m1).""/"".$y1;
        $d1=""0"".int($d1) if($d1<10);
        $m1=""0"".int($m1) if($m1<10);
        $date_t=$y1.'-'.$m1.'-'.$d1;  
        my $totalAmount;
        my (@subIDStatsInfo);
        my %finalHash;
        my $resultFile=$htmlPageBuffer;
        setTodayPage(\$htmlPage,$startDt);
        parseReport($htmlPage,\@subIDStatsInfo);
        #####################################################################################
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
 ###############################
        my $nm;
        my $tot;
        foreach $nm (keys %finalHash)
        {	
            $nm =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/^\s+//ig;
            $finalHash{$nm} =~ s/\s+$//ig;
            if(!($finalHash{$nm} =~/^0.00$/is))
            {
                $outStr.=$nm.'::'.$finalHash{$nm}.'::'.$subIDStatsInfo1{$nm}.'##';
            }
            if($outStr ne """")
            {
                $outStr=~s/\#\#$//isg;	
                $outStr.='#____#'.$date_t;
                $outStr.='#______#'.""EUR\n"";
            }
        }
##########################
        $startDt=dateAdd($startDt,1); 
        my $random_number = int(rand($range));
        sleep($random_number);
    }
    $startDt=dateAdd($endDtTemp,1);
    $endDtTemp=$startDt;
}
ENDPROCESS:
if($outStr ne """")
{
    print $outStr.""\n"";
}
else
{
    print ""Failed\n"";	
}
logout();
unlink($headerFname);
unlink($resultFname);
unlink($cookFile);
exit;
sub login
{   
    my ($htmlPage,$user,$pass)=@_;
    my %formData;
    my %formData1;
    if($$htmlPage=~/<form/is)
    {   
        $$htmlPage=$';
        $$htmlPage=~/<\/form>/is;
        $$htmlPage=$`;
        ParseAvailOptions(\%formData1,$$htmlPage);
        $formData{'continue'}='https://adwords.google.com/select/gaiaauth?apt';
        $formData{'service'}='adwords';
        $formData{'nui'}='15';
        $formData{'fpui'}='1';
        $formData{'ifr'}='true';
        $formData{'skipvpage'}='true';
        $formData{'rm'}='hide';
        $formData{'hl'}='en_US';
        $formData{'alwf'}='true';
        $formData{'ltmpl'}='login';
        $formData{'GA3T'}=$formData1{'GA3T'};
        $formData{'Email'}=$user;
        $formData{'Passwd'}=$pass;
        $url='https://www.google.com/accounts/ServiceLoginBoxAuth';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success) 
        {
            $$htmlPage=$response->content;
            writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        $$htmlPage=~/<a href=""(.*?)""/is;
        $url=$1;
        $url=~s/\%25/\%/isg;
        $url=~s/\%3A/\:/isg;
        $url=~s/\%3F/\?/isg;
        $url=~s/\%2F/\//isg;
        $url=~s/\%2C/\,/isg;
        $url=~s/\%26/\&/isg;
        $url=~s/\%3D/\=/isg;
        my $response = $agent->get($url);
        if ($response->is_success) 
        {
                $$htmlPage=$response->content;
               writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response after login and first redirection.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        $$htmlPage=~s/\&\#39\;/\'/isg;
        $$htmlPage=~/url\W+(.*?)['""]/is;
        $url=$1;
        $url=~s/amp\;//isg;
        my $response = $agent->get($url);
        if ($response->is_success) 
        {
                $$htmlPage=$response->content;
               writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime ::  Could not get correct response after login and second redirection.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }	
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.\n"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub parseReport
{
    my ($htmlPage,$subIDStatsInfo)=@_;	
    my $index_main=0;
    if($htmlPage=~/>\s*Kampagnenname\s*<\/span><\/a>/is)
    {
        $htmlPage=$';
        while($htmlPage=~/<input\s+type=""checkbox""\s+name=""campaignid""/is)
        {
            $htmlPage=$';
            $htmlPage=~/<\/tr>/is;
            my $htmlPageBuffer=$`;
            $htmlPage=$';
            $htmlPageBuffer=~/<td\s+class='left'>(.*?)<\/td>/is;
            $htmlPageBuffer=$';
            my $compName=$1;
            $compName=~s/<.*?>//ig;
            $compName=~s/\n//ig;
            $compName=~s/\t//ig;
            $compName=~s/\r//ig;
            $compName=~s/^\s+//ig;
            $compName=~s/\s+$//ig;
            my $count=1;
            my ($status,$price,$click);
            while($htmlPageBuffer=~/<td.*?>(.*?)<\/td>/is)
            {
                $htmlPageBuffer=$';
                if($count==1)
                {
                    $status=$1;
                    $status=~s/<.*?>//ig;
                    $status=~s/\n//ig;
                    $status=~s/\t//ig;
                    $status=~s/\r//ig;
                    $status=~s/^\s+//ig;
                    $status=~s/\s+$//ig;
                }
                elsif($count==3)
                {
                    $click=$1;					
                    $click=~s/<.*?>//ig;
                    $click=~s/\n//ig;
                    $click=~s/\t//ig;
                    $click=~s/\r//ig;
                    $click=~s/^\s+//ig;
                    $click=~s/\s+$//ig;
                }				
                elsif($count==7)
                {
                    $price=$1;					
                    $price=~s/<.*?>//ig;
                    $price=~s/\n//ig;
                    $price=~s/\t//ig;
                    $price=~s/\r//ig;
                    $price=~s/^\s+//ig;
                    $price=~s/\s+$//ig;
                }				
                $count++;
            }
            if($status ne """" and $price ne """")
            {   
                if($status=~/^Aktiv/is)
                {							
                    my $finalPrice;
                    $price=~s/\.//g;
                    if($price=~/(\d+),(\d+)/is)
                    {	
                        $finalPrice=$1.'.'.$2;
                    }
                    if($compName ne """" and $finalPrice ne """")
                    {
                        if($finalPrice ne ""0.00"")
                        {
                            $subIDStatsInfo->[$index_main++]=$compName.'##'.$finalPrice;
                            $finalTotal+=$finalPrice;
                            $subIDStatsInfo1{$compName}=$click;
                        }
                    }
                }
            }
        }
    }
}
sub setTodayPage
{
    my ($htmlPage,$startDt)=@_;
    my $endDt=$startDt;
    my ($d1,$m1,$y1)=split(""/"",$startDt);
    my ($d2,$m2,$y2)=split(""/"",$endDt);
    if($$htmlPage=~/<form.*?id=""daterangform"">/is)
    {           
        $url=""https://adwords.google.com/select/CampaignSummary?campaignid=&adgroupid=&mode=&timeperiod=date&timeperiod.begin.day=$d1&timeperiod.begin.month=$m1&timeperiod.begin.year=$y1&timeperiod.begin.dateField=$startDt&timeperiod.end.day=$d2&timeperiod.end.month=$m2&timeperiod.end.year=$y2&timeperiod.end.dateField=$endDt&timeperiod.display=Los"";
        my $response = $agent->get($url);
        if ($response->is_success) 
        {
            $$htmlPage=$response->content;
            writeToFile($resultFname,$$htmlPage,1);
            if($$htmlPage=~/<input\s+type=""text""\s+name=""timeperiod\.begin\.dateField""\s+value=""(.*?)""/is)
            {
                my $tmpDate=$1;
                my ($d1,$m1,$y1)=split('\.',$tmpDate);
                $date_t=$y1.'-'.$m1.'-'.$d1;
            }
            else
            {
                my $errMessageString=""$u_name :: $theTime ::  Could not parse date website changed.\n"";
                writeToFile_err($err_log, $errMessageString);
                goto ENDPROCESS;
            }
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime ::  Could not get correct response while set today page.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }	
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime ::  form id--daterangform-- not found while set today page.\n"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub dateAdd{  #expects date in dd-mm-yyyy format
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
sub dateDiff{ # the function expects two dates in format dd/mm/yyyy
    my ($dt1,$dt2) = @_;
    my $dt3;
    my $dys=0;
    my $flg=dateCompare($dt1,$dt2);
    #swapping to make sure that $d1>$d2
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
    my $url='https://adwords.google.com/select/gaialogout';
    my $response = $agent->get($url);
    if ($response->is_success) 
    {
            $htmlPage=$response->content;
           writeToFile($resultFname,$htmlPage,1);
    }	
}
sub dateNegate
{  #expects date in dd-mm-yyyy format 	
    my ($d1,$numDays) = @_;
    $d1=~s/\s//g;
    $d1=~s/\W/\//g;
    my $dysInMonth;
    my($day,$mon,$yr) =split(""\/"",$d1);
        #$dysInMonth=$this->daysInMonth($mon,$yr);
        if(($day - $numDays)<=0)
        {
            #$numDays=$numDays-($dysInMonth-$day);
            my $backDate;
            if($mon == 1)
            {
                $yr=$yr-1;
                $mon=12;
                $day=$day-$numDays;
                $backDate=$day;
            }
            else
            {
                $mon=$mon-1;
                $day=$day-$numDays;
                $backDate=$day;
            }
            $dysInMonth=daysInMonth($mon,$yr);
            $day=$dysInMonth;
            $day=$day+$backDate;
        }
        else
        {
            $day=$day-$numDays;
            $numDays=0;
        }
    return $day.""/"".$mon.""/"".$yr;
}
sub daysInMonth # this function returns the number of days in a month of a year
{ 	            # parameters theMonth like 1,2	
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
    { 	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
        {
            $dys +=1; 
        }
    }
    return $dys;
}
sub dateCompare #expects both date in dd-mm-yyyy format and return weather d1>d2 or d1<d2 or d1=d2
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
sub writeToFile
{
     my ($fileName,$content,$htmlFlag)=@_;
     if($htmlFlag==1)
     {
          open OUT, "">:utf8"", $fileName or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
     else
     {
          open OUT, "">$fileName"" or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
}
sub writeToFile_err
{
     my ($fileName,$content,$htmlFlag)=@_;
     if($htmlFlag==1)
     {
          open OUT, "">:utf8"", $fileName or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
     else
     {
          open OUT, "">>$fileName"" or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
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
        $tempFile=$resultFile;
        if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"")  # if Form data is input type  getting name && value is simple
        {
            $tempFile=~/(.+?>)/is;    
            $tempFile=$1;
            if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i)))
            {
                if($tempFile=~/name\W+(.*?[""|\s|'])/is)
                {
                    $nm=$1;
                    $nm=~s/\W\z//i;
                    if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) # if not ('checkbox' or 'radio')
                    {
                        if($tempFile=~/\Wvalue.*?[""|'](.*?[""|'])/i)
                        {
                            $tempFile=$1;
                            $tempFile=~s/\W\z//i;
                        }
                        elsif($tempFile=~/\Wvalue\W*=(.+?[\s|>])/i)
                        {
                            $tempFile=$1;
                            $tempFile=~s/\W\z//i;
                        }
                        else
                        {
                            $tempFile="""";
                        }
                        if(exists($formData->{$nm}))
                        {
                            $formData->{$nm}=$formData->{$nm}.""&"".$nm.""="".$tempFile;
                        }
                        else
                        {
                            $formData->{$nm}=$tempFile;
                        }
                    }
                    elsif($tempFile=~/type\W+radio/i and $tempFile=~/checked/i)
                    {
                        if($tempFile=~/value\W+(\d+)/i)
                        {
                            $tempFile=$1;
                            $formData->{$nm}=$tempFile;
                        }
                    }
                    elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
                    {
                        $formData->{$nm}=""on"";
                    }
                    elsif($tempFile=~/type\W+checkbox/i)
                    {
                        $formData->{$nm}="""";
                    }
                }
            }			
        }
        elsif($1 eq ""Select"" or $1 eq ""select"" or $1 eq ""SELECT"") # if form data type is select then we can get name of select easily
        {					  # but to get value we have to see into the options
            $tempFile=~/(.+?>)/is;
            $tempFile=$1;
            if($tempFile=~/name\W+(.*?[""|'|\s|>])/is)
            {
                $nm=$1;
                $nm=~s/\W\z//i;
                $resultFile=~/<(\/select>|\/tr>)/is;  #to get options
                $resultFile=$';
                $tempFile=$`.""</select"";
                #<select name=cancel class=main><option value=1 SELECTED>C
                if($tempFile=~/.*(<option.*selected.*?>)/is) 
                {												
                    $tempFile=$1;
                    if($tempFile=~/value=""(.*?"")/i)
                    {
                        $tempFile=$1;
                        $tempFile=~s/\W\z//i;
                    }
                    elsif($tempFile=~/value='(.*?')/i)
                    {
                        $tempFile=$1;
                        $tempFile=~s/\W\z//i;
                    }
                    elsif($tempFile=~/value=(.+?[\s|>])/i)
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
        }
        $nm="""";  #important step
    }
    return 1;
}";
        }
        /// <summary>
        /// Returns the script that covers the current month, from the 1st up to today, for example
        /// 1/3/2024 to 5/3/2024, which is five daily fetches. Because the start date is always in
        /// the same month as the end date, the outer loop makes one pass. Here dateNegate is
        /// defined but not called. It also differs from the other script's version: when the day
        /// would drop to zero or below, it returns the last day of the previous month and ignores
        /// the remainder. Working files use "monthly" names and a separate error log, so a daily
        /// run and a monthly run with the same prefix do not overwrite each other's cookies. The
        /// login steps, page parsing, output line format, random pause, date helpers and cleanup
        /// are the same as in the other script. Any change to one script has to be repeated in the
        /// other, or their output will no longer match.
        /// </summary>
        public string Get_Month_Google() {
            // For today 5/3/2024, dateDiff(5/3/2024,1/3/2024) steps forward with dateAdd one day
            // at a time and counts 4, so the inner loop runs for i from 0 to 4. Between days the
            // script sleeps int(rand(20)) seconds, which is 0 to 19. Error messages go through
            // writeToFile_err without a third argument, so they take the ">>" branch and are
            // appended to the monthly error log. The cookie, page and header files, by contrast,
            // are deleted after logout.
            return @"#!/usr/bin/perl
use strict;
use LWP::UserAgent;
use HTTP::Cookies;
my $commandline ='';
while (@ARGV) {
  $commandline = ""$commandline""."" "".shift(@ARGV);
}
my @commargs;
@commargs = split /\##/, $commandline;
my $site = $commargs[0];
$site =~ s/ //g;
my $user  = $commargs[1];
$user =~ s/ //g;
my $pass = $commargs[2];
$pass =~ s/ //g;
my $unid = $commargs[3];
my $u_name = $commargs[4];
$u_name =~ s/^\s+//g;
$u_name =~ s/\s+$//g;
my $date_t;
my $finalTotal;
my $outStr;
my $range=20;
my $date_t;
my %subIDStatsInfo1;
my ($htmlPage,$htmlPageBuffer);
my %currency=(""1"" => ""USD"",
              ""2"" => ""EUR"",
              ""3"" => ""GBP"");
my $outStr;
################### To get time ############
my ($second, $minute, $hour, $dayOfMonth, $month, $yearOffset, $dayOfWeek, $dayOfYear, $daylightSavings) = localtime();
my $year = 1900 + $yearOffset;
$month=$month+1;
my $theTime = ""$year-$month-$dayOfMonth $hour:$minute:$second"";
my $endDt=$dayOfMonth.'/'.$month.'/'.$year;
my $startDt='1/'.$month.'/'.$year;
my $endDtTemp=$endDt;
#print $theTime;
###################
########################################################################
my $dir = '';
my $html=$dir.""""; 
my $resultFname=$html.$unid.""google-adwords_monthly.html"";
my $headerFname=$html.$unid.""google-adwords_monthly_c.txt"";
my $cookFile=$html.$unid.""cook_google-adwords_monthly.txt"";
my $err_log = $html.$unid.""google-adwords_repMonErrorLog.txt"";
########################################################################
my $agent = LWP::UserAgent->new;
$agent->agent(""Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0) "");
$agent->timeout(60);
$agent->cookie_jar(HTTP::Cookies->new(file => ""$cookFile"",autosave => 1));
#########################################################################
my $url='https://www.google.com/accounts/ServiceLoginBox?service=adwords&hl=de&ltmpl=login&ifr=true&passive=true&skipvpage=true&rm=hide&fpui=1&nui=15&alwf=true&continue=https://adwords.google.com/select/gaiaauth%3Fapt=None&followup=https://adwords.google.com/select/gaiaauth%3Fapt=None';
my $site=$url;
#my $req = HTTP::Request->new(GET => $url);
my $response = $agent->get($url);
if ($response->is_success) 
{
        $htmlPage=$response->content;
        writeToFile($resultFname,$htmlPage,1);
}
else
{
       goto ENDPROCESS;
}
login(\$htmlPage,$user,$pass);
my %finalHash;
####################################
while(dateCompare($endDt,$endDtTemp)>=0)
{
    my($day1,$mon1,$yr1) =split(""\/"",$startDt);
    my $daysInMonth=daysInMonth($mon1,$yr1);
    $endDtTemp=$daysInMonth.""\/"".$mon1.""\/"".$yr1;
    my $endDt1;
    if(dateCompare($endDt,$endDtTemp)>=0)
    {
        $endDt1=$endDtTemp;
    }
    else
    {
        $endDt1=$endDt;
    }
    my $numDays=dateDiff($endDt1,$startDt);
    for(my $i=0;$i<=$numDays;$i++)
    {   
        my ($d1,$m1,$y1)=split(""/"",$startDt);
        $startDt=int($d1).""/"".int($m1).""/"".$y1;
        $d1=""0"".int($d1) if($d1<10);
        $m1=""0"".int($m1) if($m1<10);
        $date_t=$y1.'-'.$m1.'-'.$d1;  
        my $totalAmount;
        my (@subIDStatsInfo);
        my %finalHash;
        my $resultFile=$htmlPageBuffer;
        setTodayPage(\$htmlPage,$startDt);
        parseReport($htmlPage,\@subIDStatsInfo);
        #####################################################################################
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
 ###############################
        my $nm;
        my $tot;
        foreach $nm (keys %finalHash)
        {	
            $nm =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/'/\'/ig;
            $finalHash{$nm} =~ s/^\s+//ig;
            $finalHash{$nm} =~ s/\s+$//ig;
            if(!($finalHash{$nm} =~/^0.00$/is))
            {
                $outStr.=$nm.'::'.$finalHash{$nm}.'::'.$subIDStatsInfo1{$nm}.'##';
            }
            if($outStr ne """")
            {
                $outStr=~s/\#\#$//isg;	
                $outStr.='#____#'.$date_t;
                $outStr.='#______#'.""EUR\n"";
            }
        }
##########################
        $startDt=dateAdd($startDt,1); 
        my $random_number = int(rand($range));
        sleep($random_number);
    }
    $startDt=dateAdd($endDtTemp,1);
    $endDtTemp=$startDt;
}
ENDPROCESS:
if($outStr ne """")
{
    print $outStr.""\n"";
}
else
{
    print ""Failed\n"";	
}
logout();
unlink($headerFname);
unlink($resultFname);
unlink($cookFile);
exit;
sub login
{   
    my ($htmlPage,$user,$pass)=@_;
    my %formData;
    my %formData1;
    if($$htmlPage=~/<form/is)
    {   
        $$htmlPage=$';
        $$htmlPage=~/<\/form>/is;
        $$htmlPage=$`;
        ParseAvailOptions(\%formData1,$$htmlPage);
        $formData{'continue'}='https://adwords.google.com/select/gaiaauth?apt';
        $formData{'service'}='adwords';
        $formData{'nui'}='15';
        $formData{'fpui'}='1';
        $formData{'ifr'}='true';
        $formData{'skipvpage'}='true';
        $formData{'rm'}='hide';
        $formData{'hl'}='en_US';
        $formData{'alwf'}='true';
        $formData{'ltmpl'}='login';
        $formData{'GA3T'}=$formData1{'GA3T'};
        $formData{'Email'}=$user;
        $formData{'Passwd'}=$pass;
        $url='https://www.google.com/accounts/ServiceLoginBoxAuth';
        my $response = $agent->post($url,\%formData);
        if ($response->is_success) 
        {
            $$htmlPage=$response->content;
            writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response while login.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        $$htmlPage=~/<a href=""(.*?)""/is;
        $url=$1;
        $url=~s/\%25/\%/isg;
        $url=~s/\%3A/\:/isg;
        $url=~s/\%3F/\?/isg;
        $url=~s/\%2F/\//isg;
        $url=~s/\%2C/\,/isg;
        $url=~s/\%26/\&/isg;
        $url=~s/\%3D/\=/isg;
        my $response = $agent->get($url);
        if ($response->is_success) 
        {
                $$htmlPage=$response->content;
               writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime :: Could not get correct response after login and first redirection.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }
        $$htmlPage=~s/\&\#39\;/'/isg;
        $$htmlPage=~/url\W+(.*?)['""]/is;
        $url=$1;
        $url=~s/amp\;//isg;
        my $response = $agent->get($url);
        if ($response->is_success) 
        {
                $$htmlPage=$response->content;
               writeToFile($resultFname,$$htmlPage,1);
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime ::  Could not get correct response after login and second redirection.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }	
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime :: Form not found on home page to login.\n"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub parseReport
{
    my ($htmlPage,$subIDStatsInfo)=@_;	
    my $index_main=0;
    if($htmlPage=~/>\s*Kampagnenname\s*<\/span><\/a>/is)
    {
        $htmlPage=$';
        while($htmlPage=~/<input\s+type=""checkbox""\s+name=""campaignid""/is)
        {
            $htmlPage=$';
            $htmlPage=~/<\/tr>/is;
            my $htmlPageBuffer=$`;
            $htmlPage=$';
            $htmlPageBuffer=~/<td\s+class='left'>(.*?)<\/td>/is;
            $htmlPageBuffer=$';
            my $compName=$1;
            $compName=~s/<.*?>//ig;
            $compName=~s/\n//ig;
            $compName=~s/\t//ig;
            $compName=~s/\r//ig;
            $compName=~s/^\s+//ig;
            $compName=~s/\s+$//ig;
            my $count=1;
            my ($status,$price,$click);
            while($htmlPageBuffer=~/<td.*?>(.*?)<\/td>/is)
            {
                $htmlPageBuffer=$';
                if($count==1)
                {
                    $status=$1;
                    $status=~s/<.*?>//ig;
                    $status=~s/\n//ig;
                    $status=~s/\t//ig;
                    $status=~s/\r//ig;
                    $status=~s/^\s+//ig;
                    $status=~s/\s+$//ig;
                }
                elsif($count==3)
                {
                    $click=$1;					
                    $click=~s/<.*?>//ig;
                    $click=~s/\n//ig;
                    $click=~s/\t//ig;
                    $click=~s/\r//ig;
                    $click=~s/^\s+//ig;
                    $click=~s/\s+$//ig;
                }				
                elsif($count==7)
                {
                    $price=$1;					
                    $price=~s/<.*?>//ig;
                    $price=~s/\n//ig;
                    $price=~s/\t//ig;
                    $price=~s/\r//ig;
                    $price=~s/^\s+//ig;
                    $price=~s/\s+$//ig;
                }				
                $count++;
            }
            if($status ne """" and $price ne """")
            {   
                if($status=~/^Aktiv/is)
                {							
                    my $finalPrice;
                    $price=~s/\.//g;
                    if($price=~/(\d+),(\d+)/is)
                    {	
                        $finalPrice=$1.'.'.$2;
                    }
                    if($compName ne """" and $finalPrice ne """")
                    {
                        if($finalPrice ne ""0.00"")
                        {
                            $subIDStatsInfo->[$index_main++]=$compName.'##'.$finalPrice;
                            $finalTotal+=$finalPrice;
                            $subIDStatsInfo1{$compName}=$click;
                        }
                    }
                }
            }
        }
    }
}
sub setTodayPage
{
    my ($htmlPage,$startDt)=@_;
    my $endDt=$startDt;
    my ($d1,$m1,$y1)=split(""/"",$startDt);
    my ($d2,$m2,$y2)=split(""/"",$endDt);
    if($$htmlPage=~/<form.*?id=""daterangform"">/is)
    {           
        $url=""https://adwords.google.com/select/CampaignSummary?campaignid=&adgroupid=&mode=&timeperiod=date&timeperiod.begin.day=$d1&timeperiod.begin.month=$m1&timeperiod.begin.year=$y1&timeperiod.begin.dateField=$startDt&timeperiod.end.day=$d2&timeperiod.end.month=$m2&timeperiod.end.year=$y2&timeperiod.end.dateField=$endDt&timeperiod.display=Los"";
        my $response = $agent->get($url);
        if ($response->is_success) 
        {
            $$htmlPage=$response->content;
            writeToFile($resultFname,$$htmlPage,1);
            if($$htmlPage=~/<input\s+type=""text""\s+name=""timeperiod\.begin\.dateField""\s+value=""(.*?)""/is)
            {
                my $tmpDate=$1;
                my ($d1,$m1,$y1)=split('\.',$tmpDate);
                $date_t=$y1.'-'.$m1.'-'.$d1;
            }
            else
            {
                my $errMessageString=""$u_name :: $theTime ::  Could not parse date website changed.\n"";
                writeToFile_err($err_log, $errMessageString);
                goto ENDPROCESS;
            }
        }
        else
        {
            my $errMessageString=""$u_name :: $theTime ::  Could not get correct response while set today page.\n"";
            writeToFile_err($err_log, $errMessageString);
            goto ENDPROCESS;
        }	
    }
    else
    {
        my $errMessageString=""$u_name :: $theTime ::  form id--daterangform-- not found while set today page.\n"";
        writeToFile_err($err_log, $errMessageString);
        goto ENDPROCESS;
    }
}
sub logout
{
    my $url='https://adwords.google.com/select/gaialogout';
    my $response = $agent->get($url);
    if ($response->is_success) 
    {
           $htmlPage=$response->content;
           writeToFile($resultFname,$htmlPage,1);
    }	
}
sub dateCompare #expects both date in dd-mm-yyyy format and return weather d1>d2 or d1<d2 or d1=d2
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
sub dateAdd{  #expects date in dd-mm-yyyy format 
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
sub dateDiff{ # the function expects two dates in format dd/mm/yyyy
    my ($dt1,$dt2) = @_;
    my $dt3;
    my $dys=0;
    my $flg=dateCompare($dt1,$dt2);
    #swapping to make sure that $d1>$d2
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
sub dateNegate
{  #expects date in dd-mm-yyyy format 	
    my ($d1,$numDays) = @_;
    $d1=~s/\s//g;
    $d1=~s/\W/\//g;
    my $dysInMonth;
    my($day,$mon,$yr) =split(""\/"",$d1);
        #$dysInMonth=$this->daysInMonth($mon,$yr);
        if(($day - $numDays)<=0)
        {
            #$numDays=$numDays-($dysInMonth-$day);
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
sub daysInMonth # this function returns the number of days in a month of a year
{ 	            # parameters theMonth like 1,2	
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
    { 	if ($theYear%400==0 || ($theYear%4 == 0 && $theYear%100!=0) )
        {
            $dys +=1; 
        }
    }
    return $dys;
}
sub writeToFile
{
     my ($fileName,$content,$htmlFlag)=@_;
     if($htmlFlag==1)
     {
          open OUT, "">:utf8"", $fileName or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
     else
     {
          open OUT, "">$fileName"" or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
}
sub writeToFile_err
{
     my ($fileName,$content,$htmlFlag)=@_;
     if($htmlFlag==1)
     {
          open OUT, "">:utf8"", $fileName or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
     }
     else
     {
          open OUT, "">>$fileName"" or die ""Cannot open $fileName for write :$!"";
          print OUT ""$content"";
          close OUT;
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
        $tempFile=$resultFile;
        if($1 eq ""Input"" or $1 eq ""input"" or $1 eq ""INPUT"")  # if Form data is input type  getting name && value is simple
        {
            $tempFile=~/(.+?>)/is;    
            $tempFile=$1;
            if(!(($tempFile=~/type\W+button/i) or ($tempFile=~/type\W+image/i) or ($tempFile=~/type\W+submit/i)))
            {
                if($tempFile=~/name\W+(.*?[""|\s|'])/is)
                {
                    $nm=$1;
                    $nm=~s/\W\z//i;
                    if(!(($tempFile=~/type\W+radio/i) or ($tempFile=~/type\W+checkbox/i))) # if not ('checkbox' or 'radio')
                    {
                        if($tempFile=~/\Wvalue.*?[""|'](.*?[""|'])/i)
                        {
                            $tempFile=$1;
                            $tempFile=~s/\W\z//i;
                        }
                        elsif($tempFile=~/\Wvalue\W*=(.+?[\s|>])/i)
                        {
                            $tempFile=$1;
                            $tempFile=~s/\W\z//i;
                        }
                        else
                        {
                            $tempFile="""";
                        }
                        if(exists($formData->{$nm}))
                        {
                            $formData->{$nm}=$formData->{$nm}.""&"".$nm.""="".$tempFile;
                        }
                        else
                        {
                            $formData->{$nm}=$tempFile;
                        }
                    }
                    elsif($tempFile=~/type\W+radio/i and $tempFile=~/checked/i)
                    {
                        if($tempFile=~/value\W+(\d+)/i)
                        {
                            $tempFile=$1;
                            $formData->{$nm}=$tempFile;
                        }
                    }
                    elsif($tempFile=~/type\W+checkbox/i and $tempFile=~/checked/i)
                    {
                        $formData->{$nm}=""on"";
                    }
                    elsif($tempFile=~/type\W+checkbox/i)
                    {
                        $formData->{$nm}="""";
                    }
                }
            }			
        }
        elsif($1 eq ""Select"" or $1 eq ""select"" or $1 eq ""SELECT"") # if form data type is select then we can get name of select easily
        {					  # but to get value we have to see into the options
            $tempFile=~/(.+?>)/is;
            $tempFile=$1;
            if($tempFile=~/name\W+(.*?[""|'|\s|>])/is)
            {
                $nm=$1;
                $nm=~s/\W\z//i;
                $resultFile=~/<(\/select>|\/tr>)/is;  #to get options
                $resultFile=$';
                $tempFile=$`.""</select"";
                #<select name=cancel class=main><option value=1 SELECTED>C
                if($tempFile=~/.*(<option.*selected.*?>)/is) 
                {												
                    $tempFile=$1;
                    if($tempFile=~/value=""(.*?"")/i)
                    {
                        $tempFile=$1;
                        $tempFile=~s/\W\z//i;
                    }
                    elsif($tempFile=~/value='(.*?')/i)
                    {
                        $tempFile=$1;
                        $tempFile=~s/\W\z//i;
                    }
                    elsif($tempFile=~/value=(.+?[\s|>])/i)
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
        }
        $nm="""";  #important step
    }
    return 1;
}
";
        }
    }
}
