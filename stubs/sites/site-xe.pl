# www.xe.com: the exchange-rate table that the engine's Currency script reads, from the data file's rates.
our ($data, %site);
$site{'www.xe.com'} = sub {
    my %rate = %{ $data->{rates} || {} };
    my @codes = sort keys %rate;
    my $head = join '', map { qq(<td class="cur1 currencyB">$_</td>) } @codes;
    my $i = 1;
    my $values = join '', map { my $class = ++$i > @codes ? 'Last' : $i; qq(<td class="cur$class currencyA">$rate{$_}</td>) } @codes;
    return (200, qq(<html><body><table class="currency"><tr><td>1 unit</td>$head</tr>\n<tr><td>1</td>$values</tr></table></body></html>));
};
1;
